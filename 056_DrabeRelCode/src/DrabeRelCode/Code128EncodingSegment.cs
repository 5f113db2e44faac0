namespace DrabeRelCode;

/// <summary>
/// Represents a Code-128 encoded data segment
/// </summary>
public class Code128EncodingSegment
{
    private Code128CharacterSet _CharacterSet;
    /// <summary>
    /// The character set to use for encoding this segment.
    /// </summary>
    public Code128CharacterSet CharacterSet
    {
        get => _CharacterSet;
        internal set
        {
            _CharacterSet = value;
        }
    }

    // The data subset converted into a barcode.
    private string _Data;

    /// <summary>
    /// The subset of the original string this segment encodes.
    /// </summary>
    public string Data
    {
        get => _Data;
        internal set
        {
            _Data = value;
        }
    }
    private int _StartPosition;

    /// <summary>
    /// The position with the source string at which this segment starts encoding.
    /// </summary>
    public int StartPosition
    {
        get => _StartPosition;
        internal set
        {
            _StartPosition = value;
        }
    }
    private int _Length;

    /// <summary>
    /// The number of characters this segment encodes.
    /// </summary>
    public int Length
    {
        get => _Length;
        internal set
        {
            _Length = value;
        }
    }
    private int _SymbolCount;

    /// <summary>
    /// The total number of symbols this segment will require.
    /// </summary>
    public int SymbolCount
    {
        get => _SymbolCount;
        internal set
        {
            _SymbolCount = value;
        }
    }

    /// <summary>
    /// Gets The name of the character set
    /// </summary>
    public string CharacterSetName
    {
        get
        {
            return CharacterSet switch
            {
                Code128CharacterSet.CodeA => "Character set A",
                Code128CharacterSet.CodeB => "Character set B",
                Code128CharacterSet.CodeC => "Character set C",
                _ => "None",
            };
        }
    }

    /// <summary>
    /// Gets the Short name of the character set
    /// </summary>
    public string CharacterSetShort
    {
        get
        {
            return CharacterSet switch
            {
                Code128CharacterSet.CodeA => "A",
                Code128CharacterSet.CodeB => "B",
                Code128CharacterSet.CodeC => "C",
                _ => "X",
            };
        }
    }

    /// <summary>
    /// Gets a description of this Code-128 segment.
    /// </summary>
    /// <returns>A description of the segment</returns>
    public override string ToString()
    {
        // Gives a text such as "[Character set C]:"1234"" followed by two tabs and "2 symbols".
        return $"[{CharacterSetName}]:\"{Data}\"\t\t{SymbolCount} symbols";
    }
}
