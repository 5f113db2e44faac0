using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// Represents a PDF text object in the Pdfium library.
	/// Implements the <see cref="T:Iron.Extensions.cntief" />
	/// </summary>
	/// <seealso cref="T:Iron.Extensions.cntief" />
	[JsonObject(MemberSerialization.OptIn)]
	internal class cntied : cntief
	{
		/// <summary>
		/// Gets or sets the value indicating the matrix of object.
		/// </summary>
		/// <value>The value of the object matrix.</value>
		public IReadOnlyList<float> tpbgjy
		{
			get
			{
				return matrixValues;
			}
			protected set
			{
				matrixValues = value;
			}
		}

		/// <summary>
		/// The Matrix array.
		/// </summary>
		[JsonProperty]
		public float[] epurup
		{
			get
			{
				// Converts the stored list to a new array on every get, so changes to the returned
				// array do not change the stored values.
				IReadOnlyList<float> readOnlyList = tpbgjy;
				if (readOnlyList != null)
				{
					return Enumerable.ToArray(readOnlyList);
				}
				// A null list serializes as null rather than as an empty array.
				return null;
			}
			protected set
			{
				// The array is stored as the list itself without copying, so later changes to that
				// array are visible through tpbgjy.
				tpbgjy = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="T:Iron.Extensions.cntie" /> is size.
		/// </summary>
		/// <value><c>true</c> if size; otherwise, <c>false</c>.</value>
		[JsonProperty]
		public bool tpbgjz
		{
			get
			{
				return isSize;
			}
			protected set
			{
				isSize = value;
			}
		}

		private IReadOnlyList<float> matrixValues;

		private bool isSize;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Iron.Extensions.cntie" /> class.
		/// </summary>
		[JsonConstructor]
		internal cntied()
		{
			// Starts with an empty list so that a JSON document without the matrix property still
			// leaves a non-null list.
			matrixValues = new List<float>();
			isSize = cntiik.hvdwhi(0) != 0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Iron.Extensions.cntie" /> class.
		/// </summary>
		/// <param name="source">The source.</param>
		internal cntied(cntief source)
		{
			matrixValues = new List<float>();
			isSize = cntiik.hvdwhi(0) != 0;
			tpbgjz = source.tpbgjz;
			List<float> list = new List<float>();
			// Copies the values one by one, so later changes to the source list do not affect this
			// object; a null list on the source throws here.
			foreach (float item in source.tpbgjy)
			{
				list.Add(item);
			}
			tpbgjy = list;
		}
	}
}
