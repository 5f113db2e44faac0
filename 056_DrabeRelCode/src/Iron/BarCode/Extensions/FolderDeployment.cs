/*
 * Wraps one folder that already exists as a deployment. The constructor path feeds Path, Name,
 * ActualPath and uientu, and IsDeployed only checks whether that directory exists.
 */
using System;
using System.IO;
using System.Reflection;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions;

internal class FolderDeployment : rnfefq
{
	private readonly string originalPath;

	private readonly string folderPath;

	public Assembly Assembly => null;

	public string uientu => originalPath;

	public virtual string ActualPath => Path;

	/// <summary>
	/// Checked on every read. A null Path gives false, because Directory.Exists returns false for
	/// null.
	/// </summary>
	public bool IsDeployed => Directory.Exists(Path);

	public string Name => Path;

	public string Path => folderPath;

	public FolderDeployment(string path)
	{
		originalPath = path;
		folderPath = path;
	}

	public void Cleanup()
	{
	}

	public void Deploy()
	{
	}

	public string veqsyr(Exception exception)
	{
		string message = "Error when copy from " + Path + " to ''. exception Message: '" + exception.Message + "'";
		string title = "Deployment failed";
		string hint = "Check the native folder path.";
		return rnfegb.lkweej(message, title, hint, null);
	}

	public override string ToString()
	{
		// The provider creates one instance with a null path, and it prints as "N/A".
		if (Path == null)
		{
			return "N/A";
		}
		return Path ?? "";
	}
}
