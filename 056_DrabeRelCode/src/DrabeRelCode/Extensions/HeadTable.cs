/*
 * Reads every head table field in file order from the font's current position as soon as the table
 * is constructed, and wraps any failure in InvalidOperationException.
 */
using System;
namespace DrabeRelCode.Extensions{
internal sealed class HeadTable:FontTable{
public const string Tag="head";
public int Version;
public int FontRevision;
public uint ChecksumAdjustment;
public uint MagicNumber;
public ushort Flags;
public ushort UnitsPerEm;
public long Created;
public long Modified;
public short XMin;
public short YMin;
public short XMax;
public short YMax;
public ushort MacStyle;
public ushort LowestRecPpem;
public short FontDirectionHint;
public short IndexToLocFormat;
public short GlyphDataFormat;
public HeadTable(shygvs font):base(font,shyhme.dpdmfv("",57485)){
Read();
}
public void Read(){
try{
// Version and FontRevision are 16.16 fixed-point values held as raw ints.
Version = font.nqhicx();
FontRevision = font.nqhicx();
ChecksumAdjustment = font.nqhicw();
MagicNumber = font.nqhicw();
Flags = font.nqhicu();
UnitsPerEm = font.nqhicu();
Created = font.nqhida();
Modified = font.nqhida();
XMin = font.nqhict();
YMin = font.nqhict();
XMax = font.nqhict();
YMax = font.nqhict();
MacStyle = font.nqhicu();
LowestRecPpem = font.nqhicu();
FontDirectionHint = font.nqhict();
// In the head format, 0 means short loca offsets and 1 means long ones.
IndexToLocFormat = font.nqhict();
GlyphDataFormat = font.nqhict();
}
catch(Exception e){
throw new InvalidOperationException(shygme.wqikjq,e);
}
}
}
}
