/*
 * Offers exactly two NuGet deployments over the same native folder and library settings. The first
 * uses the plain package descriptor and the second uses the descriptor suffixed with the value
 * from eaxfoe.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using IronSoftware;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions;

internal class NuGetDeploymentProvider : rnfefs
{
	private readonly string packageDescriptor;

	private readonly string libraryName;

	private readonly string libraryFolder;

	private readonly string unmanagedFolder;

	public NuGetDeploymentProvider(string discriptor, string nativeLibraryName, string nativeLibraryDllFolder, string unmanagedDllFolder)
	{
		packageDescriptor = discriptor;
		libraryName = nativeLibraryName;
		libraryFolder = nativeLibraryDllFolder;
		unmanagedFolder = unmanagedDllFolder;
	}

	public IEnumerable<rnfefq> niehcx(string nativeFolderPath, Assembly assembly)
	{
		// This is an iterator, so the exception surfaces on the first enumeration, not on the
		// niehcx call.
		if (string.IsNullOrWhiteSpace(nativeFolderPath))
		{
			throw new ArgumentException("Native folder path is undefined or invalid, unable to start.", nameof(nativeFolderPath));
		}
		// The value is read before the first yield, so eaxfoe runs even if the caller takes only
		// the first deployment.
		string rid = rnfefy.eaxfoe();
		Logger.Log("[Deployment] discovering NuGet deployment, " + packageDescriptor);
		yield return new NuGetDeployment(nativeFolderPath, packageDescriptor, libraryName, libraryFolder, unmanagedFolder);
		Logger.Log("[Deployment] discovering NuGet deployment, " + packageDescriptor + "." + rid);
		// With descriptor D and eaxfoe value R, the second package id is "D.R". It is yielded
		// after the plain one, so it is offered second.
		yield return new NuGetDeployment(nativeFolderPath, packageDescriptor + "." + rid, libraryName, libraryFolder, unmanagedFolder);
	}
}
