/*
 * Abstract base for the JSON node types: it holds a shared Indented flag, declares Add, and has
 * type checks that return false unless a subclass overrides them. The static Parse passes the text
 * to a kysyag instance.
 */
using System;

namespace DrabeRelCode.Extensions
{
	[Serializable]
	internal abstract class JsonNode
	{
		/// <summary>
		/// Each subclass's ToString copies this flag into the writer's rumyuq field.
		/// </summary>
		private bool indented;

		public abstract void Add(object item);

		public static JsonNode Parse(string json)
		{
			if (json == null)
			{
				throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 61450), kytdkl.bpqynq(1133)));
			}
			kysyag parser = new kysyag();
			return parser.exkjxf(json);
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

		public virtual bool IsObject
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsArray
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsProperty
		{
			get
			{
				return false;
			}
		}
	}
}
