/*
 * Scans the cmap encoding records and parses the subtable of the first one with platform 3 and
 * encoding 0 or 1, marking encoding 0 as symbol; if no record matches, the read fails.
 */
using System;
namespace DrabeRelCode.Extensions{
internal sealed class CmapTable:FontTable{
public const string Tag="cmap";
public ushort Version;
public ushort TableCount;
public bool IsSymbol;
public CmapFormat4Subtable Subtable;
public CmapTable(shygvs font):base(font,shyhme.dpdmfv("",62329)){
Read();
}
internal void Read(){
try{
var start=font.jxmekq;
var found=false;
Version = font.nqhicu();
TableCount = font.nqhicu();
for(int i=0;i<TableCount;i++){
ushort platform=font.nqhicu();
var encoding=(shygvw)font.nqhicu();
int offset=font.nqhicv();
var next=font.jxmekq;
if(platform==3&&((int)encoding==0||(int)encoding==1)){
IsSymbol = (int)encoding==0;
// Record offsets are relative to the table start, which is captured before the header is read.
font.jxmekq = start+offset;
Subtable = new CmapFormat4Subtable(font,encoding);
font.jxmekq = next;
found = true;
break;
}
}
if(!found){
throw new InvalidOperationException(shyhme.dpdmfv("",61160));
}
}
catch(Exception e){
throw new InvalidOperationException(shygme.wqikjq,e);
}
}
}
}
