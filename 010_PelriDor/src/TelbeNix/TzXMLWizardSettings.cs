/*
 * Holds the XML wizard's run options on top of the shared client-manager settings and renders them
 * as a command-line string. The log manager, wizard type and Silent are excluded from XML
 * serialization. Init lays given values over the current ones, ToString produces the matching
 * argument list, and OnLoad rewrites a stored backup path after loading.
 */
using System;
using System.Text;
using Obbenix.Core.Common.ObbenixEnums;
using Obbenix.Core.Messages;
using IxtaVik;
using IxtaVik.Enums;
using PelvaTor;

namespace TelbeNix
{
	[Serializable]
	public class TzXMLWizardSettings : TzClientManagerSettings
	{
		[System.Xml.Serialization.XmlIgnore()]
		public TzLogManager LogManager = null;

		[System.Xml.Serialization.XmlIgnore()]
		public TzXMLWizardType WizardType = TzXMLWizardType.Backup;
		public bool			UseDateFolder = true;
		public string		TemplateName = string.Empty;
		public string		Tag = string.Empty;
		public string		BackupPath = string.Empty;
		public bool			Auto;
		[System.Xml.Serialization.XmlIgnore()]
		public bool			Silent = false;
		public bool			Force = false;
		public bool			UseZIPArchive = false;
		public bool			DeleteFiles = false;
		public TzFileDeleterSettings DeleterSettings = new TzFileDeleterSettings();

		[System.Xml.Serialization.XmlIgnore()]
		string m_REG_KEY = @"Software\Obbenix Software\Obbenix\Obbenix XML Wizard";

		public TzXMLWizardSettings()
		{
		}

		/// <summary>
		/// Passkey, login, password and thumbprint replace the current values only when non-empty.
		/// Server, backup path, template and tag replace them whenever non-null, so an empty string
		/// clears those four. Every bool is always overwritten, and a null or NONE wizard type
		/// keeps the current one.
		/// </summary>
		public void Init ( string reg_key, TzXMLWizardType? wizardType, string server, string login,
			string pass, string passkey, bool useSSL, string certThumbPrint, string backupPath, string templateName,
			bool useDateFolder, bool systemLogin, bool auto, bool silent, bool useZIP, 
			bool force, bool deleteFiles, string tag )
		{
			if ( !string.IsNullOrEmpty( reg_key ) )
				m_REG_KEY = reg_key;

			if( ( wizardType != null ) && ( wizardType != TzXMLWizardType.NONE ) )
				WizardType = wizardType.Value;

			if ( !string.IsNullOrEmpty( passkey ) )
				PassKey = passkey;

			if ( !string.IsNullOrEmpty( login ) )
				LoginName = login;

			if ( !string.IsNullOrEmpty( pass ) )
				Password = pass;

			if ( !string.IsNullOrEmpty( certThumbPrint ) )
				CertThumbprint = certThumbPrint;

			if ( server != null )
				ServerAddress = server;

			if ( backupPath != null )
				BackupPath = backupPath;

			if ( templateName != null )
				TemplateName = templateName;

			if ( tag != null )
				Tag = tag;

			IsSysLogin = systemLogin;
			UseSSL = useSSL;
			Auto = auto;
			Silent = silent;
			UseDateFolder = useDateFolder;
			UseZIPArchive = useZIP;
			Force = force;
			DeleteFiles = deleteFiles;
		}

		/// <summary>
		/// Sets only the registry key and wizard type, leaving every other field as it was; unlike
		/// the long overload, it does not filter out NONE.
		/// </summary>
		public new void Init ( string reg_key, TzXMLWizardType wizardType )
		{
			this.m_REG_KEY = reg_key;
			this.WizardType = wizardType;
		}

		public new void Init ( string reg_key )
		{
			this.m_REG_KEY = reg_key;
		}

		/// <summary>
		/// Silent alone is enough to make this true.
		/// </summary>
		public bool		AutoStart { get { return Auto || Silent;} }
		/// <summary>
		/// A non-empty PassKey makes ToString emit -passkey instead of -password.
		/// </summary>
		public bool		UsePassKey { get { return  !string.IsNullOrEmpty( PassKey ); } }

		public override SettingsKind Type
		{
			get{ return SettingsKind.ObbenixXMLWizard; }
		}

		public override string LoginApp
		{
			get{ return "XML Wizard"; }
		}

		protected override string SettingsPath
		{
			get{ return TzTypesSettings.ObbenixXMLWizardSettingsXML; }
		}

		protected override Guid ID
		{
			get{ return new Guid( "8598DA3B-BACA-4783-A9BF-2EA06042BCED" ); }
		}

		protected override string REG_KEY
		{
			get{ return m_REG_KEY; }
		}

		/// <summary>
		/// Builds space-separated switches and trims the last space. For example, Backup with
		/// server srv, login u, passkey k, no SSL, path C:\B\ and date folders on gives: -backup
		/// -server="srv" -login="u" -passkey="k" -folder="C:\B".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Any other type, such as NONE, adds no mode switch.
			switch( WizardType )
			{
				case TzXMLWizardType.Backup:
					sb.Append("-backup ");
					break;
				case TzXMLWizardType.Restore:
					sb.Append("-restore ");
					break;
			}

			sb.Append( string.Format("-server=\"{0}\" ", ServerAddress ) );

			if ( UsePassKey )
			{
				sb.Append( string.Format( "-login=\"{0}\" ", LoginName ) );
				sb.Append( string.Format( "-passkey=\"{0}\" ", PassKey ) );
			}
			else
			{
				sb.Append( string.Format( "-login=\"{0}\" ", LoginName ) );
				sb.Append( string.Format( "-password=\"{0}\" ", Password ) );
			}

			if ( UseSSL )
				sb.Append("-ssl ");

			// The thumbprint is written only together with -ssl.
			if ( UseSSL && !string.IsNullOrEmpty( CertThumbprint ) )
				sb.Append( string.Format( "-certThumbPrint=\"{0}\" ", CertThumbprint ) );

			if ( IsSysLogin )
				sb.Append("-sl ");

			// Stripping trailing slashes keeps a backslash from sitting before the closing quote,
			// where Windows argument parsing would read it as an escaped quote.
			sb.Append( string.Format( "-folder=\"{0}\" ", BackupPath.TrimEnd('\\','/') ) );

			if ( !string.IsNullOrEmpty( TemplateName ) )
				sb.Append( string.Format( "-template=\"{0}\" ", TemplateName ) );

			// This switch is the negation and appears only when date folders are off.
			if ( !UseDateFolder )
				sb.Append("-nodsf ");

			if ( Auto )
				sb.Append("-auto ");
			
			if ( Silent )
				sb.Append("-silent ");

			if( UseZIPArchive )
				sb.Append("-zip ");

			if ( Force )
				sb.Append("-force ");

			if ( DeleteFiles )
				sb.Append("-delete ");

			if ( !string.IsNullOrEmpty( Tag ) )
				sb.Append( string.Format( "-tag=\"{0}\" ", Tag ) );

			return sb.ToString().Trim();
		}

		/// <summary>
		/// Rewrites backup paths saved under the older settings folder to the newer one. For
		/// example, "...\Obbenix Solutions\OBBENIX\x" becomes "...\Obbenix Solutions\Obbenix
		/// Finance\OBBENIX\x".
		/// </summary>
		public override void OnLoad()
		{
			base.OnLoad();

			const string SETTINGS_FOLDER = @"Obbenix Solutions";
			const string newSettingsFolder = @"Obbenix Solutions\Obbenix Finance";

			string relOldPath = SETTINGS_FOLDER + @"\OBBENIX";
			string relPath = newSettingsFolder + @"\OBBENIX";

			// Replace is ordinal and case-sensitive. A path already in the new form continues with
			// the new subfolder after the first segment, so it never contains the old segment, and
			// loading twice changes nothing.
			BackupPath = BackupPath.Replace(relOldPath, relPath);
		}
	}
}
