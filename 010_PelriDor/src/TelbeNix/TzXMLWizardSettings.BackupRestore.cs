/*
 * Declares two named variants of TzXMLWizardControl that only set the control's Name. TzDateFolder
 * pairs a folder path with a date and chooses between them when displayed.
 */
using System;
using IxtaVik;
using PelriDor;
using IxtaVik.Collections;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;


namespace TelbeNix
{
    public class TzXMLWizardBackupControl : TzXMLWizardControl
    {
        public TzXMLWizardBackupControl()
        {
            Name = "xml_Backup";
        }
    }

    public class TzXMLWizardRestoreControl : TzXMLWizardControl
    {
        public TzXMLWizardRestoreControl()
        {
            Name = "xml_Restore";
        }
    }

    /// <summary>
    /// ToString shows the last segment of the path unless showDate and isDate are both true; in
    /// that case it shows the short date in the current culture. For example, name @"C:\b\x" with
    /// isDate true and showDate false gives "x". Date drops the time of day.
    /// </summary>
    public class TzDateFolder
    {
        string m_name;
        DateTime m_date;
        bool m_showDate;
        bool m_isDate;

        public TzDateFolder(string name, DateTime date, bool showDate, bool isDate)
        {
            m_name = name;
            m_date = date;
            m_showDate = showDate;
            m_isDate = isDate;
        }

        public DateTime Date
        {
            get
            {
                return m_date.Date;    
            }
        }

        public override string ToString()
        {
            if (!m_showDate || !m_isDate)
                return Path.GetFileName(m_name);
            return m_date.ToShortDateString();
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }
    }
}
