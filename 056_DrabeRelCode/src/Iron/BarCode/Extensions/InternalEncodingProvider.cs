using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;

namespace Iron.BarCode.Extensions;

/// <summary>
/// A singleton whose only job is to register the code page encodings with Encoding, once per
/// process.
/// </summary>
internal sealed class InternalEncodingProvider
{
	private static readonly Lazy<InternalEncodingProvider> lazy =
		new(() => new InternalEncodingProvider(), LazyThreadSafetyMode.ExecutionAndPublication); //thread-safe

	/// <summary>
	/// Reading lazy.Value in a static initializer runs the registration when the type is first
	/// initialised.
	/// </summary>
	private static readonly InternalEncodingProvider instance = lazy.Value;

	/// <summary>
	/// Initializes the <see cref="InternalEncodingProvider"/> class.
	/// </summary>
	private InternalEncodingProvider()
	{
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
	}

	/// <summary>
	/// Gets the instance of the <see cref="InternalEncodingProvider"/> class.
	/// </summary>
	public static InternalEncodingProvider Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Gets the encoding.
	/// </summary>
	/// <param name="codePage">The code page.</param>
	/// <returns></returns>
	public static Encoding GetEncoding(int codePage)
	{
		// Legacy code pages such as 1252 resolve only after registration. Touching Instance first
		// ensures the registering initializer has run.
		_ = Instance;
		return Encoding.GetEncoding(codePage);
	}

	/// <summary>
	/// Gets the encoding.
	/// </summary>
	/// <param name="name">The name.</param>
	/// <returns></returns>
	public static Encoding GetEncoding(string name)
	{
		_ = Instance;
		return Encoding.GetEncoding(name);
	}
}
