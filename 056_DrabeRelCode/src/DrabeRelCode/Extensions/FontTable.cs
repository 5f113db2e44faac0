/*
 * Base for parsed font tables: each table binds to the font's directory entry for its tag, or to a
 * new entry, and that entry points back at the table.
 */
using System;
namespace DrabeRelCode.Extensions{
internal partial class FontTable:ICloneable{
internal shygvs font;
public shygwp Entry;
public FontTable(shygvs font,string tag){
this.font = font;
if(font!=null&&font.ivokja.ContainsKey(tag)){
Entry=font.ivokja[tag];
}
else {
Entry=new shygwp(tag);
}
Entry.glgqif = this;
}
public static uint CalculateChecksum(byte[] data){
var sum0=0U;
var sum1=0U;
var sum2=0U;
var sum3=0U;
int length=data.Length;
int index=0;
// Reads four bytes per pass, so the length must be a multiple of four; for example, {0,0,1,2} sums
// to 258.
while(index<length){
sum0+=data[index++];
sum1+=data[index++];
sum2+=data[index++];
sum3+=data[index++];
}
return (sum0<<24)+(sum1<<16)+(sum2<<8)+sum3;
}
public object Clone(){
return wruqgw();
}
public virtual void Prepare(){
}
public virtual void Write(shygwo writer){
}
public shygvs Font{
get {
return font;
}
}
}
}
