/*
 * Wraps an ordered List<object> as a JSON node. Add appends to it, and ToString renders it through
 * a new JsonWriter that takes its Indented setting from this node.
 */
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
  internal sealed class JsonArray : DrabeRelCode.Extensions.JsonNode
  {
    private List<object> items;

    public List<object> Items
    {
      get
      {
        return this.items;
      }
      set
      {
        this.items = value;
      }
    }

    public override bool IsArray
    {
      get
      {
        return shyhmb.dpdmfl(2) != 0;
      }
    }

    public JsonArray()
    {
      this.Items = new List<object>();
    }

    public override void Add(object value)
    {
      this.Items.Add(value);
    }

    public override string ToString()
    {
      DrabeRelCode.Extensions.JsonWriter writer = new DrabeRelCode.Extensions.JsonWriter()
      {
        Indented = this.Indented
      };
      // WriteArray passes Items to WriteList, so an empty array still writes its opening and
      // closing characters but no line break between them.
      writer.WriteArray(this);
      return writer.ToString();
    }
  }
}
