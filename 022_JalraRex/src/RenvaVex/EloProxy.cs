/*
 * Carries out the FilesProxy operations against an archive through one EloClient. Masks are
 * fetched once by InitData and cached in _masks. Each operation casts the generic settings to the
 * Elo types and turns the entry's FieldValues into a name-to-value dictionary with
 * GetPropertyValues. It then calls the client. GetFileSettings builds one entry per mask and
 * restores the last chosen folder path from cached settings. Every public method logs a failure
 * and rethrows it wrapped by ObbenixException.FromException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TelbeNix;
using IxtaVik;

namespace RenvaVex
{
	public class EloProxy : FilesProxy
	{
		/// <summary>
		/// Sent in place of a field whose value is the &lt;IsNull&gt; marker. CreateSettings
		/// compares found values against it to drop some fields.
		/// </summary>
		private const string EMPTY_VALUE = "0";
		private EloClient _client;
		/// <summary>
		/// Set only by InitData on its first call and not reloaded afterwards.
		/// </summary>
		private List<EloMask> _masks;

		public EloProxy(ISettings generalSettings, INetClient netClient) : base(generalSettings)
		{
			_client = new EloClient();
		}

		public override List<IFileProxySettings> GetFileSettings(ISettings generalSettings, List<IFileProxySettings> cachedSettings, INetClient netClient)
		{
			try
			{
				var fileSettingsList = new List<IFileProxySettings>();

				var settings = generalSettings as EloLoginSettings;
				this.InitData(settings);
				// The cached entry with the latest ModifyDate supplies the folder selection to
				// carry over. Cast throws if any cached entry isn't EloProxySettings.
				var lastSettings = cachedSettings == null ? null : cachedSettings
						.Cast<EloProxySettings>()
						.OrderByDescending(i => i.ModifyDate)
						.FirstOrDefault();

				foreach (var mask in this._masks)
				{
					var fileSettings = new EloProxySettings();
					fileSettings.ModifyDate = DateTime.Now;
					// ListID is the mask's guid when it parses, else its numeric id.
					fileSettings.ListID = mask.GetSafeId();
					fileSettings.ListName = mask.OriginalName;

					var fieldValues = new List<FieldValue>();
					fileSettings.FieldValues = fieldValues;

					foreach (var field in mask.Fields)
					{
						// FieldID is the numeric key and DataType the normalized type (string,
						// datetime or other), while FieldType is always string.
						var fv = new FieldValue
						{
							FieldID = $"{field.Key}",
							FieldName = field.Label,
							DataType = field.Type.ToString(),
							FieldType = "string",

						};
						fieldValues.Add(fv);
					}

					// Every mask gets its own root listing, fetched again on each pass. A failed
					// listing leaves a one-element array holding null.
					var item = GetFilesStructure(settings, "/");
					fileSettings.SubItems = new SubListItem[] { item };

					fileSettingsList.Add(fileSettings);
				}

				if (lastSettings != null)
				{
					// The old selection is applied only to the new entry whose ListName equals the
					// cached one's.
					var newSettings = fileSettingsList.Cast<EloProxySettings>().Where(i => i.ListName == lastSettings.ListName).FirstOrDefault();
					if (newSettings != null && lastSettings.SubItems?.Length > 0)
					{
						var path = lastSettings.SubItems[0].Value;
						if (!string.IsNullOrEmpty(path))
						{
							var newItems = new List<SubListItem>();
							string pathToCheck = "/";
							int index = 0;
							// Takes the cached selections up to the first empty one; values [A, B,
							// "", C] give [A, B].
							var pathParts = lastSettings.SubItems.TakeWhile(i => !string.IsNullOrEmpty(i.Value)).Select(i => i.Value).ToList();
							// Walks down the tree, listing pathToCheck at each level and adding
							// that level, then selecting the old choice and descending while it
							// still exists. With [A, B] and /A/B present: root selects A, /A
							// selects B, and /A/B is added unselected if it has subfolders,
							// because path is then empty.
							do
							{
								path = index < pathParts.Count ? pathParts[index] : string.Empty;
								var item = GetFilesStructure(settings, pathToCheck);
								// A failed listing or a folder without subfolders ends the walk
								// without adding a level.
								if (item == null || item.Values.Length == 0)
								{
									break;
								}

								newItems.Add(item);

								// A choice that no longer exists ends the walk, leaving this level
								// added with nothing selected.
								if (!item.Values.Contains(path))
								{
									break;
								}

								item.Value = path;
								// Avoids a doubled slash at the root: "/" plus A gives "/A", then
								// "/A" + "/" + B gives "/A/B".
								pathToCheck += (pathToCheck.EndsWith("/") ? "" : "/") + path;
								index++;
							} while (true);
							// Replaces the default root-only listing with the rebuilt levels.
							newSettings.SubItems = newItems.ToArray();
						}
					}
				}

				return fileSettingsList;
			}
			catch (Exception ex)
			{
				// The failure is logged under a method label, then rethrown as whatever
				// FromException builds from it; the other operations end the same way.
				TzTypesSettings.LogException("MFilesProxy.GetFileSettings", ex);
				throw ObbenixException.FromException(ex);
			}
		}

		public override bool UploadFile(string localFilePath, string targetFileName, bool withReplace, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
		{
			try
			{
				var settings = generalSettings as EloLoginSettings;
				var fileSettings = fileProxySettings as EloProxySettings;
				string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(targetFileName);
				var fields = GetPropertyValues(fileSettings);
				// Passing fileSettings resolves ParentId from the chosen folders when it is still
				// 0, and the client then receives that id.
				this.InitData(settings, fileSettings);

				// Masks are matched by name against ListName; SingleOrDefault throws if two masks
				// share a name.
				var mask = this._masks.SingleOrDefault(m => m.OriginalName == fileSettings.ListName);
				// A missing mask ends the upload with an exception instead of returning false.
				if (mask == null) throw new ArgumentNullException("Mask");

				var file = _client.UploadFile(settings, localFilePath, fields, mask, fileSettings.ParentId);

				// Stores the new file's id in the caller's settings so later calls can address it
				// by id.
				fileProxySettings.FileID = $"{file.Id}";

				return true;
			}
			catch (Exception ex)
			{
				TzTypesSettings.LogException("MFilesProxy.UploadFile", ex);
				throw ObbenixException.FromException(ex);
			}
		}

		public override bool ChangeFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, string newFileName, IFileProxySettings newFileProxySettings, INetClient netClient)
		{
			try
			{
				var settings = generalSettings as EloLoginSettings;
				var fileSettings = fileProxySettings as EloProxySettings;

				// Find File
				if (!int.TryParse(fileProxySettings.FileID, out var id))
				{
					// Searches for the file only when FileID isn't an integer, then stores the
					// found id back into the settings.
					var eloFile = FindFile(settings, fileSettings);
					if (eloFile == null) return false;

					id = eloFile.Id;
					fileProxySettings.FileID = $"{eloFile.Id}";
				}

				// _masks is only set by InitData.
				this.InitData(settings);
				// The mask comes from the old settings' ListName, while the field values below
				// come from the new settings.
				var mask = this._masks.SingleOrDefault(m => m.OriginalName == fileSettings.ListName);
				if (mask == null) throw new ArgumentNullException("Mask");

				var newFileSettings = newFileProxySettings as EloProxySettings;
				var fields = GetPropertyValues(newFileSettings);

				// Only metadata is sent; no file content is uploaded here.
				_client.UpdateMetadata(fields, id, mask);

				return true;
			}
			catch (Exception ex)
			{
				TzTypesSettings.LogException("MFilesProxy.ChangeFile", ex);
				throw ObbenixException.FromException(ex);
			}
		}

		public override bool DeleteFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
		{
			try
			{
				var settings = generalSettings as EloLoginSettings;
				var fileSettings = fileProxySettings as EloProxySettings;

				// No match returns false, and FindFile throws when several files match, so nothing
				// is deleted on an ambiguous search.
				var eloFile = this.FindFile(settings, fileSettings);
				if (eloFile == null)
				{
					return false;
				}

				this._client.DeleteFile(settings, eloFile.Id);

				return true;
			}
			catch (Exception ex)
			{
				TzTypesSettings.LogException("MFilesProxy.DeleteFile", ex);
				throw ObbenixException.FromException(ex);
			}
		}

		public override bool DownloadFile(string localFolderPath, string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
		{
			try
			{
				var settings = generalSettings as EloLoginSettings;
				var fileSettings = fileProxySettings as EloProxySettings;

				var file = FindFile(settings, fileSettings);
				if (file == null)
				{
					return false;
				}

				// The archive file name comes from ELO_FNAME when present, else the file's short name, not from the requested target name.
				targetFileName = file.Metadata.Fields.ContainsKey("ELO_FNAME") ? file.Metadata.Fields["ELO_FNAME"] : file.Name;

				var localFilePath = Path.Combine(localFolderPath, targetFileName);
				// Rejects a metadata name that would leave localFolderPath, such as an ELO_FNAME
				// of "../x.pdf".
				if (!IsInsideFolder(localFolderPath, localFilePath))
				{
					throw new UnauthorizedAccessException($"File name '{targetFileName}' points outside of the target folder");
				}

				this._client.DownloadFile(settings, localFilePath, file.Id);

				return true;
			}
			catch (Exception ex)
			{
				TzTypesSettings.LogException("MFilesProxy.DownloadFile", ex);
				throw ObbenixException.FromException(ex);
			}
		}

		public override IFileProxySettings[] FindFiles(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
		{
			try
			{
				var settings = generalSettings as EloLoginSettings;
				var fileSettings = fileProxySettings as EloProxySettings;

				// Fills ParentId and Path on fileSettings as a side effect when ParentId is 0.
				this.InitData(settings, fileSettings);

				var fields = GetPropertyValues(fileSettings);

				// Each hit becomes a new entry carrying the query's list name and id plus the
				// file's own metadata.
				var data = _client.FindFiles(settings, fields)
					.Select(f => CreateSettings(f, fileSettings))
					.ToArray();

				return data;
			}
			catch (Exception ex)
			{
				TzTypesSettings.LogException("MFilesProxy.FindFiles", ex);
				throw ObbenixException.FromException(ex);
			}
		}

		/// <summary>
		/// Loads masks once. Then, for file settings whose ParentId is still 0, it joins the
		/// selected SubItems values into a path and resolves that path to a folder id.
		/// </summary>
		private void InitData(EloLoginSettings settings, EloProxySettings fileSettings = null)
		{
			if (this._masks == null)
			{
				this._masks = _client.GetFileSettings(settings);
			}

			if (fileSettings != null && fileSettings.ParentId == 0)
			{
				// Get Parent Id
				string path = string.Empty;
				// Selections [A, "", B] give "/A/B"; if none are selected, path stays empty.
				foreach (var item in fileSettings.SubItems)
				{
					if (!string.IsNullOrEmpty(item.Value))
					{
						path += ("/" + item.Value);
					}
				}

				var structure = _client.GetFilesStructure(settings, path, true);

				fileSettings.Path = path;
				// ParentId stays 0 when the folder doesn't resolve, so the next call tries again.
				fileSettings.ParentId = structure?.Info?.Id ?? 0;
			}
		}

		/// <summary>
		/// Both paths are made absolute, and the folder gets a trailing separator. The file must
		/// start with that prefix, ignoring case, and be longer than it. So /data2/x doesn't pass
		/// for /data, and the folder itself is rejected.
		/// </summary>
		private static bool IsInsideFolder(string folderPath, string filePath)
		{
			var basePath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
			if (!Path.EndsInDirectorySeparator(basePath))
			{
				basePath += Path.DirectorySeparatorChar;
			}

			var fullPath = Path.GetFullPath(filePath);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && fullPath.Length > basePath.Length;
		}

		/// <summary>
		/// Searches by the entry's field values, then narrows by FileID if set, else by FileName.
		/// With neither set, the raw search must return exactly one hit.
		/// </summary>
		private EloFile FindFile(EloLoginSettings settings, EloProxySettings fileSettings)
		{
			var propertyValues = GetPropertyValues(fileSettings);

			var files = _client.FindFiles(settings, propertyValues);

			if (!string.IsNullOrEmpty(fileSettings.FileID))
			{
				files = files.Where(f => f.Id.ToString() == fileSettings.FileID).ToList();
			}
			else if (!string.IsNullOrEmpty(fileSettings.FileName))
			{
				files = files.Where(f => f.Name == fileSettings.FileName).ToList();
			}

			if (files.Count == 0) return null;
			if (files.Count > 1) throw new Exception("Found more than one file");

			return files.First();
		}

		/// <summary>
		/// Lists only the subdirectory names under path; any failure, including a null result,
		/// yields null. Name is "Folder " plus the last segment, e.g. "Folder B" for "/A/B" and
		/// "Folder " for "/".
		/// </summary>
		private SubListItem GetFilesStructure(EloLoginSettings settings, string path)
		{
			try
			{
				var folders = _client.GetFilesStructure(settings, path, true)
					.Children
					.Where(c => c.IsDir)
					.Select(c => c.Name)
					.ToArray();

				return new SubListItem
				{
					Name = "Folder " + Path.GetFileName(path),
					Value = string.Empty,
					Values = folders,
				};
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Keys the dictionary by FieldName: the literal &lt;IsNull&gt; maps to EMPTY_VALUE and
		/// empty values are skipped. For example, Title "Report", Date "" and Owner &lt;IsNull&gt;
		/// give {Title: Report, Owner: 0}. A repeated FieldName makes Add throw.
		/// </summary>
		private Dictionary<string, string> GetPropertyValues(EloProxySettings fileSettings)
		{
			var fields = new Dictionary<string, string>();

			foreach (var property in fileSettings.FieldValues)
			{
				if (property.Value == "<IsNull>")
				{
					fields.Add(property.FieldName, EMPTY_VALUE);
				}
				else if (!string.IsNullOrEmpty(property.Value))
				{
					fields.Add(property.FieldName, property.Value);
				}
			}

			return fields;
		}

		private EloProxySettings CreateSettings(EloFile eloFile, EloProxySettings fileSettings)
		{
			var settings = new EloProxySettings
			{
				ListName = fileSettings.ListName,
				ListID = fileSettings.ListID,
				FileName = eloFile.Name,
				FileID = $"{eloFile.Id}",
			};

			// ELO_FNAME metadata takes precedence over the file's Name.
			if (eloFile.Metadata.Fields.ContainsKey("ELO_FNAME"))
			{
				settings.FileName = eloFile.Metadata.Fields["ELO_FNAME"];
			}

			// Indexes the query's fields by name, ignoring case; a later duplicate overwrites an
			// earlier one.
			var fieldValues = new Dictionary<string, FieldValue>(StringComparer.OrdinalIgnoreCase);
			foreach (var fieldValue in fileSettings.FieldValues)
			{
				fieldValues[fieldValue.FieldName] = fieldValue;
			}

			var newFieldValues = new List<FieldValue>();
			foreach (var field in eloFile.Metadata.Fields)
			{
				var newField = new FieldValue
				{
					FieldName = field.Key,
					FieldType = "string",
					Value = field.Value
				};

				// Only metadata fields that the query also lists are kept.
				if (fieldValues.TryGetValue(field.Key, out var oldField))
				{
					// A field is kept when Nullable equals false or its value isn't EMPTY_VALUE,
					// so a nullable field holding "0" is dropped.
					if (oldField.Nullable == false || field.Value != EMPTY_VALUE)
					{
						newFieldValues.Add(newField);
					}
				}
			}

			// A missing modification date becomes DateTime.MinValue.
			settings.ModifyDate = eloFile.DateModified.HasValue ? eloFile.DateModified.Value : DateTime.MinValue;
			settings.FieldValues = newFieldValues;
			return settings;
		}
	}
}
