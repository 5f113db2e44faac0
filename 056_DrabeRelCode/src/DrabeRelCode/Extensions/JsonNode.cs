/*
 * Base for the JSON node types: subclasses override the kind flags and Add, and their ToString
 * copies Indented into the writer they create. Parse rejects null text, then returns the node
 * built by a new shycmu's syinlp.
 */
using System;
namespace DrabeRelCode.Extensions
{
  internal abstract class JsonNode
  {
    private bool indented;

    public static JsonNode Parse(string text)
    {
      if (text == null)
        throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("ϙπϜϝ", 60444), shyhmb.dpdmfl(1126)));
      // A new parser is created on each call, so no parser instance is reused between calls.
      shycmu parser = new shycmu();
      return parser.syinlp(text);
    }

    public virtual bool IsObject
    {
      get
      {
        return shyhmb.dpdmfl(3) != 0;
      }
    }

    public virtual bool IsArray
    {
      get
      {
        return shyhmb.dpdmfl(3) != 0;
      }
    }

    public virtual bool IsProperty
    {
      get
      {
        return shyhmb.dpdmfl(3) != 0;
      }
    }

    public bool Indented
    {
      get
      {
        return this.indented;
      }
      set
      {
        this.indented = value;
      }
    }

    protected JsonNode()
    {
    }

    public abstract void Add(object value);
  }
}
