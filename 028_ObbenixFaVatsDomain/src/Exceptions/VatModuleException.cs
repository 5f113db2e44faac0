using System;

namespace Obbenix.Fa.Vats.Domain.Exceptions;

/// <summary>
/// Exception that can occur during VAT module execution
/// </summary>
public class VatModuleException(string message) : ApplicationException(message);
