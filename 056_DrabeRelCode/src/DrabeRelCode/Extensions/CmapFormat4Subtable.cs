/*
 * Parses a cmap format 4 subtable from the font's current read position: seven header words, then
 * the per-segment end code, start code, delta and range offset arrays, then the remaining glyph id
 * words. Construction reads at once, so the caller must position the font first, and any read
 * failure surfaces as InvalidOperationException.
 */
using System;
namespace DrabeRelCode.Extensions{
internal sealed class CmapFormat4Subtable:FontTable{
public shygvw Encoding;
public ushort Format;
public ushort Length;
public ushort Language;
public ushort SegCountX2;
public ushort SearchRange;
public ushort EntrySelector;
public ushort RangeShift;
public ushort[] EndCodes;
public ushort[] StartCodes;
public short[] IdDeltas;
public ushort[] IdRangeOffsets;
public int GlyphIdCount;
public ushort[] GlyphIds;
public CmapFormat4Subtable(shygvs font,shygvw encoding):base(font,shyhme.dpdmfv("",57535)){
Encoding = encoding;
Read();
}
internal void Read(){
try{
Format = font.nqhicu();
Length = font.nqhicu();
Language = font.nqhicu();
SegCountX2 = font.nqhicu();
SearchRange = font.nqhicu();
EntrySelector = font.nqhicu();
RangeShift = font.nqhicu();
// SegCountX2 stores twice the segment count.
int segCount=SegCountX2/2;
EndCodes = new ushort[segCount];
StartCodes = new ushort[segCount];
IdDeltas = new short[segCount];
IdRangeOffsets = new ushort[segCount];
// These are the bytes left after the 16-byte fixed part and 8 bytes per segment, halved into
// words; for example, Length 64 with 4 segments gives (64-48)/2 = 8 glyph ids.
GlyphIdCount = (Length-(16+8*segCount))/2;
GlyphIds = new ushort[GlyphIdCount];
for(int i=0;i<segCount;i++){
EndCodes[i]=font.nqhicu();
}
// Skips the reserved word that sits between the end code and start code arrays.
font.nqhicu();
for(int i=0;i<segCount;i++){
StartCodes[i]=font.nqhicu();
}
for(int i=0;i<segCount;i++){
IdDeltas[i]=font.nqhict();
}
for(int i=0;i<segCount;i++){
IdRangeOffsets[i]=font.nqhicu();
}
for(int i=0;i<GlyphIdCount;i++){
GlyphIds[i]=font.nqhicu();
}
}
catch(Exception e){
throw new InvalidOperationException(shygme.wqikjq,e);
}
}
}
}
