/*
 * Keeps one lazily created registry of fonts, indexed both by case-insensitive name and by id.
 * Every read and write sits between shyhbp.pwhyhh and shyhbp.pwhyhj in try/finally, so the closing
 * call runs even when a lookup or Add throws. Register removes duplicates by name and rejects a
 * name that is reused with a different id.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
namespace DrabeRelCode.Extensions{
[DebuggerDisplay("{DebuggerDisplay}")]
internal sealed class FontRegistry{
private static volatile FontRegistry instance;
private readonly Dictionary<string,shygvs> fontsByName;
private readonly Dictionary<ulong,shygvs> fontsById;
private FontRegistry(){
fontsByName = new Dictionary<string,shygvs>(StringComparer.OrdinalIgnoreCase);
fontsById = new Dictionary<ulong,shygvs>();
}
private string DebuggerDisplay{
get{
return string.Format(CultureInfo.InvariantCulture,shyhme.dpdmfv("",58922),fontsByName.Count);
}
}
private static FontRegistry Instance{
get{
// The null test is repeated after pwhyhh, so an instance created between the two checks is kept
// rather than replaced.
if(instance==null){
try{
shyhbp.pwhyhh();
if(instance==null){
instance = new FontRegistry();
}
}
finally{
shyhbp.pwhyhj();
}
}
return instance;
}
}
internal static string ListFonts(){
var builder=new StringBuilder();
builder.Append(shyhme.dpdmfv("",63498));
var keys=Instance.fontsByName.Keys;
var names=new string[keys.Count];
keys.CopyTo(names,0);
builder.Append(shyhme.dpdmfv("",60115));
// Sorting uses the same comparer as the dictionary, so the listed order ignores case.
Array.Sort(names,StringComparer.OrdinalIgnoreCase);
foreach(var name in names){
builder.Append(string.Concat(shyhme.dpdmfv("",59155),name,shyhme.dpdmfv("",57566),Instance.fontsByName[name].jxmekr,shyhme.dpdmfv("",58243)));
}
builder.Append(shyhme.dpdmfv("",58243));
return builder.ToString();
}
public static shygvs Register(shygvs font){
shygvs result=null;
try{
shyhbp.pwhyhh();
// TryGetByName opens its own pwhyhh/pwhyhj pair, nested inside this one.
if(TryGetByName(font.jxmekl,out var existing)){
if(existing.jxmekm!=font.jxmekm){
throw new InvalidOperationException(shyhme.dpdmfv("",59651));
}
result = existing;
}
else {
Instance.fontsByName.Add(font.jxmekl,font);
result = font;
// Dictionary.Add throws if this id is already registered.
Instance.fontsById.Add(font.jxmekm,font);
}
}
finally{
shyhbp.pwhyhj();
}
return result;
}
public static bool TryGetByName(string name,out shygvs font){
try{
shyhbp.pwhyhh();
return Instance.fontsByName.TryGetValue(name,out font);
}
finally{
shyhbp.pwhyhj();
}
}
public static bool TryGetById(ulong id,out shygvs font){
try{
shyhbp.pwhyhh();
return Instance.fontsById.TryGetValue(id,out font);
}
finally{
shyhbp.pwhyhj();
}
}
}
}
