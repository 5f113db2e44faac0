using System;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Supplies the kind name used for a record type.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal class aieurh : Attribute {
    private readonly string kindName;
    public string maujcm { 
        get => kindName; 
    }
    /// <summary>
    /// Kind names become part of file names, so changing one leaves files stored under the old name
    /// unmatched by the loaders.
    /// </summary>
    public aieurh(string kindName) { this.kindName = kindName; }
}

/// <summary>
/// Marks whether a record type is stored encrypted.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class aieuri : Attribute {
    private readonly bool encrypted;
    public bool alwqpo { 
        get => encrypted; 
    }
    public aieuri(bool encrypted) { this.encrypted = encrypted; }
}
