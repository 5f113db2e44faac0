/*
 * Abstract, serializable base that holds a license's data: id, holder, issue, start and expiry
 * dates, kind, scope, and collections of features, products, entries, grants and restrictions. The
 * constructor creates every collection, and the collection properties have no setters, so callers
 * change their contents but never replace them. Derived classes supply LicenseKey and may override
 * Dispose(bool). Dispose() runs that cleanup with true and then suppresses the finalizer, and the
 * finalizer runs it with false.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
	[Serializable]
	internal abstract class LicenseBase : shycod, IDisposable
	{
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Holder
		{
			get
			{
				return this.holder;
			}
			set
			{
				this.holder = value;
			}
		}

		/// <summary>
		/// A null date means the value was never set, not a default date.
		/// </summary>
		public DateTime? IssueDate
		{
			get
			{
				return this.issueDate;
			}
			set
			{
				this.issueDate = value;
			}
		}

		public DateTime? StartDate
		{
			get
			{
				return this.startDate;
			}
			set
			{
				this.startDate = value;
			}
		}

		public DateTime? ExpiryDate
		{
			get
			{
				return this.expiryDate;
			}
			set
			{
				this.expiryDate = value;
			}
		}

		public shycof Kind
		{
			get
			{
				return this.kind;
			}
			set
			{
				this.kind = value;
			}
		}

		public shycoj Scope
		{
			get
			{
				return this.scope;
			}
			set
			{
				this.scope = value;
			}
		}

		/// <summary>
		/// Getter only: this returns the list made in the constructor, so additions and removals
		/// through it change this license.
		/// </summary>
		public ICollection<string> Features
		{
			get
			{
				return this.features;
			}
		}

		public ICollection<string> Products
		{
			get
			{
				return this.products;
			}
		}

		public ICollection<shycnx> Entries
		{
			get
			{
				return this.entries;
			}
		}

		public ICollection<shycny> Grants
		{
			get
			{
				return this.grants;
			}
		}

		public ICollection<shycls> Restrictions
		{
			get
			{
				return this.restrictions;
			}
		}

		protected LicenseBase()
		{
			this.features = new List<string>();
			this.products = new List<string>();
			this.entries = new List<shycnx>();
			this.grants = new List<shycny>();
			// Restrictions returns this shycop instance rather than a List, because the field is
			// typed shycop.
			this.restrictions = new shycop();
		}

		~LicenseBase()
		{
			this.Dispose(false);
		}

		public abstract string LicenseKey { get; }

		public void Dispose()
		{
			this.Dispose(true);
			// Suppressing finalization here keeps the finalizer from running a second cleanup with
			// disposing false.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This does nothing in the base class. An override should release managed objects only
		/// when disposing is true, because on the finalizer path those objects may already be
		/// finalized.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		private string id;

		private DateTime? issueDate;

		private DateTime? startDate;

		private DateTime? expiryDate;

		private string holder;

		private shycof kind;

		private shycoj scope;

		private ICollection<string> features;

		private ICollection<string> products;

		private ICollection<shycnx> entries;

		private ICollection<shycny> grants;

		private shycop restrictions;
	}
}
