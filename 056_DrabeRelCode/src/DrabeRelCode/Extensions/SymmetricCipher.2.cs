/*
 * Fills a byte array with random bytes and transforms it, regenerating while a check rejects it.
 */
namespace DrabeRelCode.Extensions;

internal class SymmetricCipher:upnnod{public SymmetricCipher(){}internal SymmetricCipher(int option):base(option){}
protected override byte[] vagoav(){byte[]key=new byte[upnrho.qvqupb(4)];
do{uifkws.NextBytes(key);
upnnyb.dqrbja(key);}
while(upnnyb.dqrbix(key,upnrho.qvqupb(3)));
return key;}}
