/*
 * Pairs a name, which must not be null, with any value. Add treats a JsonArray value as a
 * container, while any other value is replaced outright. ToString renders the name and value
 * through a JsonWriter that copies this node's Indented flag.
 */
using System;
namespace DrabeRelCode.Extensions
{
  internal sealed class JsonProperty : DrabeRelCode.Extensions.JsonNode
  {
    private string name;
    private object value;

    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    public object Value
    {
      get
      {
        return this.value;
      }
      set
      {
        this.value = value;
      }
    }

    public override bool IsProperty
    {
      get
      {
        return shyhmb.dpdmfl(2) != 0;
      }
    }

    public JsonProperty(string name)
    {
      if (name == null)
        throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("ͣͬͨ͠", 61118), shyhmb.dpdmfl(1127)));
      this.Name = name;
    }

    /// <summary>
    /// Chains to the name-only constructor, so the null check runs before Value is assigned.
    /// </summary>
    public JsonProperty(string name, object value)
      : this(name)
    {
      this.Value = value;
    }

    /// <summary>
    /// Example: if Value is a JsonArray holding two items, Add(x) leaves Value as is and the array
    /// then holds three. If Value is a string, Add(x) makes x the new Value and the string is
    /// dropped.
    /// </summary>
    public override void Add(object value)
    {
      if (this.Value is DrabeRelCode.Extensions.JsonArray)
        ((DrabeRelCode.Extensions.JsonArray) this.Value).Add(value);
      else
        this.Value = value;
    }

    public override string ToString()
    {
      DrabeRelCode.Extensions.JsonWriter writer = new DrabeRelCode.Extensions.JsonWriter()
      {
        Indented = this.Indented
      };
      writer.WriteProperty(this);
      return writer.ToString();
    }
  }
}
