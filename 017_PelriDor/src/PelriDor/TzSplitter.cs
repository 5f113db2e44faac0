/*
 * Splitter whose position is stored by TzConfigManager through the Split config item. It loads and
 * applies the saved value when shown, copies SplitPosition into Split when its form closes, and
 * saves the item on disposal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	[TzCustomConfigClass]
	public class TzSplitter: Splitter
	{
		private int split;

		[TzConfigItem]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Split
		{
			get
			{
				return split;
			}
			set
			{
				split = value;
			}
        }

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if(Visible)
			{
				LoadItem();
				Form form = FindForm();
				if(form != null)
					form.Closing += form_Closing;
			}
		}
		
		/// <summary>
		/// Unhooks itself, because OnVisibleChanged hooks the handler again each time the splitter
		/// becomes visible.
		/// </summary>
		void form_Closing(object sender, CancelEventArgs e)
		{
			Form form = FindForm();
			if(form != null)
				form.Closing -= form_Closing;
			Split = SplitPosition;
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				TzConfigManager.Instance.SaveItem(this);
			}
			base.Dispose(disposing);
		}
		
		private void LoadItem()
		{
			Control top = TopLevelControl;
			if(Name != string.Empty && Parent != null && top != null && !top.Disposing)
			{
				TzConfigManager.Instance.LoadItem(this);
				// Saved values of 20 or less are not applied.
				if(split > 20)
					SplitPosition = split;
			}
        }
    }
}
