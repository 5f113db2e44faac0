/*
 * Finds license text for a type, parses it into a license, and passes the text that worked back to
 * the context. GetLicense first tries the text the context returns and opens a stream only if that
 * gives no license. OpenLicenseStream tries an embedded resource, then the static LicenseFilePath,
 * then the file named by the environment variable, then the AppDomain license file, then fixed
 * name suffixes in a list of directories. The first candidate accepted wins. Every file that
 * exists raises LicenseFileFound, and a handler can reject it. The static settings are shared by
 * every provider instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;

namespace DrabeRelCode.Extensions
{
	[Serializable]
	internal sealed class LicenseFileProvider : shycje
	{
		/// <summary>
		/// This is static and shared, so set it before GetLicense runs. A null value leaves only
		/// the assembly and module directories to search.
		/// </summary>
		public static string[] SearchDirectories
		{
			get
			{
				return LicenseFileProvider.searchDirectories;
			}
			set
			{
				LicenseFileProvider.searchDirectories = value;
			}
		}

		public static string LicenseFilePath
		{
			get
			{
				return LicenseFileProvider.licenseFilePath;
			}
			set
			{
				LicenseFileProvider.licenseFilePath = value;
			}
		}

		public static string EnvironmentVariableName
		{
			get
			{
				return LicenseFileProvider.environmentVariableName;
			}
			set
			{
				LicenseFileProvider.environmentVariableName = value;
			}
		}

		/// <summary>
		/// Raised once for each candidate file that exists. If ucvtio is false once the handlers
		/// return, the file is skipped and the search goes on.
		/// </summary>
		public event EventHandler<shycgy> LicenseFileFound;

		public shycjl Validator
		{
			get
			{
				return this.validator;
			}
			set
			{
				this.validator = value;
			}
		}

		/// <summary>
		/// With this constructor the validator stays null, so ParseLicense leaves the parsed
		/// object's validator as sgjaht set it.
		/// </summary>
		public LicenseFileProvider()
		{
		}

		public LicenseFileProvider(shycjl validator)
		{
			if (validator == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("鳜㏰㕘꣞ᨰ䘲㼴ᘶ祸၆ꌼᰳ䨵挷᳹䌻ꊽ氿शचأᬌ㍈䭒Ɨ娢䅤柦⋨Ⱞ槫桮✰汴✺瞪拮愠擢瘤ַ穨㭪測胮Ⱚ㳰⁲ᓴ㻶⍸Ƹ毾㭨Ἦ", 30691), 3));
			}
			this.validator = validator;
		}

		public override shycod GetLicense(shycjc context, Type type, object instance)
		{
			shycod license = null;
			try
			{
				// If the context already holds text that yields a license, no file or resource is
				// opened.
				string text = context.nvvcvc(type);
				if (text != null)
				{
					license = this.CreateLicense(text, context, type, instance);
				}
				// This fallback runs when the context had no text or CreateLicense returned null
				// for it.
				if (license == null)
				{
					using (Stream stream = this.OpenLicenseStream(context, type))
					{
						// If no candidate is accepted, OpenLicenseStream throws
						// FileNotFoundException, and the catch below wraps it in shyche.
						text = new StreamReader(stream).ReadToEnd();
					}
					if (text != null)
					{
						license = this.CreateLicense(text, context, type, instance);
					}
				}
				if (license != null)
				{
					context.nvvcvd(type, text);
				}
			}
			catch (Exception ex)
			{
				// An existing shyche is rethrown unchanged. Any other exception is wrapped with
				// the type, the instance, its message and the exception itself as the inner
				// exception.
				if (ex is shyche)
				{
					throw;
				}
				throw new shyche(type, instance, ex.Message, ex);
			}
			return license;
		}

		protected shycod CreateLicense(string licenseText, shycjc context, Type type, object instance)
		{
			return this.ParseLicense(licenseText).sgjaib(licenseText, context, type, instance);
		}

		protected void OnLicenseFileFound(shycgy e)
		{
			// Copying the handler to a local means a subscriber removed between the null check and
			// the call cannot cause a null invocation.
			EventHandler<shycgy> eventHandler = this.LicenseFileFound;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		private shycnu ParseLicense(string licenseText)
		{
			shycnu parsed = shycnu.sgjaht(licenseText);
			if (this.validator != null)
			{
				parsed.ijtynq = this.validator;
			}
			return parsed;
		}

		private Stream OpenLicenseStream(shycjc context, Type type)
		{
			// A resource named after the type's full name plus a suffix wins over any file on
			// disk, and it raises no LicenseFileFound.
			Stream manifestResourceStream = type.Assembly.GetManifestResourceStream(type.FullName + shycxr.jhdhry(shyhme.dpdmfv("剅起瘹䑻踽圿裁㜃䩅묇흉ᶋ்顏偑栓㶕挗⊙婛⺝ᯟ贡虣⠥㬧碩簫ⶭ☯ዱ㷳煵韷㽹瀻虽ⁿ珁ϫ暅珇争㜋縍宏Ⅱ欍쯑Ⴓ䞕䙗嶙悛᚝Ჟ뾡䵣飥愧ᶩᯫ紭薯出△鵵繷㫹磻㳽Ἷ", 29882), 3));
			if (manifestResourceStream != null)
			{
				return manifestResourceStream;
			}
			string path = LicenseFileProvider.LicenseFilePath;
			if (this.IsAcceptedLicenseFile(path))
			{
				return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			string variableName = LicenseFileProvider.EnvironmentVariableName;
			// The variable's value is taken as a file path. An unset or empty name skips this
			// step.
			if (!string.IsNullOrEmpty(variableName))
			{
				string environmentVariable = Environment.GetEnvironmentVariable(variableName);
				if (this.IsAcceptedLicenseFile(environmentVariable))
				{
					return new FileStream(environmentVariable, FileMode.Open, FileAccess.Read, FileShare.Read);
				}
			}
			AppDomainSetup setupInformation = AppDomain.CurrentDomain.SetupInformation;
			if (setupInformation != null && this.IsAcceptedLicenseFile(setupInformation.LicenseFile))
			{
				return new FileStream(setupInformation.LicenseFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			// Directories are tried in this order: SearchDirectories, then the assembly path from
			// the type resolution service, then the module's directory.
			List<string> list = new List<string>();
			if (LicenseFileProvider.SearchDirectories != null)
			{
				list.AddRange(LicenseFileProvider.SearchDirectories);
			}
			if (context != null)
			{
				ITypeResolutionService typeResolutionService = (ITypeResolutionService)context.rurofl(typeof(ITypeResolutionService));
				if (typeResolutionService != null)
				{
					string pathOfAssembly = typeResolutionService.GetPathOfAssembly(type.Assembly.GetName());
					if (pathOfAssembly != null && pathOfAssembly.Length > 0)
					{
						list.Add(Path.GetDirectoryName(pathOfAssembly));
					}
				}
			}
			string fullyQualifiedName = type.Module.FullyQualifiedName;
			if (fullyQualifiedName != null)
			{
				string directoryName = Path.GetDirectoryName(fullyQualifiedName);
				if (directoryName != null && directoryName.Length > 0)
				{
					list.Add(directoryName);
				}
			}
			Exception innerException = null;
			// Each candidate is directory plus assembly name plus suffix. For example, directory
			// C:\app and assembly Foo give C:\app\Foo followed by each suffix in turn.
			string name = type.Assembly.GetName().Name;
			foreach (string directory in list)
			{
				try
				{
					string basePath = Path.Combine(directory, name);
					string[] array = new string[]
					{
						shycxr.jhdhry(shyhme.dpdmfv("不䡄廄䡆嵈猊洌刎振ů漒丈Ѵἶᬸ췺格鴾଀颂⸄饆鞈Ⱌ鹎烐繒犔䩖幘㔚᜜赞╠㭢穤≦閨里≪킬⻮愰⪲ﱴᛶ漸累焼硾ᾀ䧂慄居洆合成容嵌氎᱐뙒䭔歖᝘숚啜쥞ȠȢɤ攦えὪ⌬㽮暰ᅲ娴勶눸㶺᡼㩾礀➂隄", 18968), 3),
						shycxr.jhdhry(shyhme.dpdmfv("ⱅ搇汉㬋ⴍ㞏㸑圓⢕慗繙ℛ⅝᠟ౡ䕣璥쩧脩耫ᬭ⥯樱ᰳ⮵䵷뙹쵻䱽Ế㽁千凅匇漉劋ྍ⇏䋑㉓ⓕ▗摙䕛汝⡟御┣盥절⩩쯫⽭揯頱易虳Ⱊ굷㹹牻츽㾿Ā陃怅䍇咉宋Ⱍ煏㸑䵓⅕爗暙摛㻝惟扡㮣㜥", 18968), 3),
						shycxr.jhdhry(shyhme.dpdmfv("䘷㽹ⲻ霽㄀适蜄岆排秌明㿐鐒联愖㏘歚Ꮬኞ跠漢㭤娦銨坪㒬䝮擰枲徴恶跺㬼ʾ橀廂珄㵆堈烊壌ǎ潒奔བ畘颚߂ႜ留䅞⽠㙢⻤㩦ྨ᭪㡬癮䬰ḲṴ㹶ὸ㱺ĺ尾氀䩂悄ᡆ⩈槊䑌ᕎ嶐墒比脜㗨㩚䖜鄞∠鞢͞ﰦ瀨", 18968), 3)
					};
					foreach (string suffix in array)
					{
						string candidate = basePath + suffix;
						if (this.IsAcceptedLicenseFile(candidate))
						{
							return new FileStream(candidate, FileMode.Open, FileAccess.Read, FileShare.Read);
						}
					}
				}
				catch (Exception ex)
				{
					// A failure in one directory is remembered and the loop moves on. Only the
					// last such exception becomes the inner exception below.
					innerException = ex;
				}
			}
			throw new FileNotFoundException(shycxr.jhdhry(shyhme.dpdmfv("䤸罺ᅼ砾᩸饷๲঴缶瞸桺㰼汾⑰⩲ⱴ๶문怺䬼兾엀徂憴沆漈䕊選廌毎䠎⵰ᥲ湴ᱶ啸剺❼㼾ँछऊच।छऊच।छऊच।㐇㴉呋㼍ⲏ嶑❓㑕㔗ᄙ㰛ē租ᴡᰣㄥⱧ⭩⩫、⍯ⅱㅳ㼵޷噹䵻㸽㼿䀁偃昅吇一崉⤋損ᐏ㴑숓嵕⠗栙㈛㘝生", 19838), 3), innerException);
		}

		/// <summary>
		/// Returns true only when the path is non-empty, the file exists, and ucvtio is true after
		/// LicenseFileFound has run.
		/// </summary>
		private bool IsAcceptedLicenseFile(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			if (File.Exists(path))
			{
				shycgy args = new shycgy(path);
				this.OnLicenseFileFound(args);
				if (!args.ucvtio)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		private shycjl validator;

		private static string[] searchDirectories;

		private static string licenseFilePath;

		private static string environmentVariableName;
	}
}
