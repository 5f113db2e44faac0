/*
 * Holds a read-only list of floats and a flag. Json.NET writes only the properties marked
 * JsonProperty: the list as an array, and the flag. The second constructor copies another rvedia's
 * flag and values.
 */
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions;


[JsonObject(MemberSerialization.OptIn)]
internal class rvedhy
: rvedia
{
    private System.Collections.Generic.IReadOnlyList<float> values;
    private bool flag;

    public System.Collections.Generic.IReadOnlyList<float> vkccki
    {
        get
        {
            return values;
        }
        protected set
        {
            values = value;
        }
    }

    [JsonProperty]
    public float[] oltylm
    {
        get
        {
            object obj;
            if ((obj = vkccki) == null)
            {
                return null;
            }
            // Builds a new array on each read, so edits to it never reach the stored list; a null
            // list gives null.
            return System.Linq.Enumerable.ToArray<float>((System.Collections.Generic.IEnumerable<float>)obj);
        }
        protected set
        {
            // The incoming array becomes the list itself, so later edits to that array show
            // through vkccki.
            vkccki = value;
        }
    }


    [JsonProperty]
    public bool vkcckj
    {
        get
        {
            return flag;
        }
        protected set
        {
            flag = value;
        }
    }

    /// <summary>
    /// Json.NET uses this constructor when reading JSON, then fills values through the marked
    /// protected setters.
    /// </summary>
    [JsonConstructor]
    internal rvedhy()
    {
        values = new System.Collections.Generic.List<float>();
        flag = rvedlt.kjgjbw(0) != 0;
    }

    internal rvedhy(rvedia source)
    {
        values = new System.Collections.Generic.List<float>();
        flag = rvedlt.kjgjbw(0) != 0;
        vkcckj = source.vkcckj;
        // Copies item by item so this object never shares the source's list.
        System.Collections.Generic.List<float> obj = new System.Collections.Generic.List<float>();
        foreach (float item in source.vkccki)
        {
            obj.Add(item);
        }

        vkccki = obj;
    }
}
