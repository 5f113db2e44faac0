/*
 * Makes deep copies of one object or of a list of objects by serializing each to JSON with
 * System.Text.Json and deserializing it back, so each copy is a new object graph.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.IO;

namespace Obbenix.Fa.Cockpits.Application.Features;
public class Clone<T>
{
    private T _obj = default(T);
    private List<T> _objs;

    public Clone(T obj)
    {
        this._obj = obj;
    }    
    public Clone(List<T> objs)
    {
        this._objs = objs;
    }    

    /// <summary>
    /// Uses only the value from the single-object constructor, so a clone built from a list yields
    /// default here.
    /// </summary>
    public T DeepClone()
    {
        var newObj = default(T);
        using (var ms = new MemoryStream())
        {
            JsonSerializer.Serialize(ms, this._obj);
            // Rewinds the stream so deserialization reads from the start of what was just written.
            ms.Position = 0;                        
            newObj = JsonSerializer.Deserialize<T>(ms);    
        }   
        return newObj;         
    }    
    public List<T> DeepCloneOfMany()
    {
        var newObjs  = new List<T>();
        foreach (var _object in _objs)
        {            
            string jsonString = JsonSerializer.Serialize(_object);
            newObjs.Add(JsonSerializer.Deserialize<T>(jsonString));
        }
        return newObjs;
    }    
}
