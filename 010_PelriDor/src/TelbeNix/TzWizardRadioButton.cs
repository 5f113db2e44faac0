/*
 * A radio button carrying a wizard type, marked visible to the designer so a value set there is
 * kept.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

using PelriDor;

namespace TelbeNix
{
	public class TzWizardRadioButton : TzRadioButton
	{
		TzXMLWizardType	m_wizardType;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TzXMLWizardType WizardType
		{
			set { m_wizardType = value; }
			get { return m_wizardType; }
		}
	}
}
