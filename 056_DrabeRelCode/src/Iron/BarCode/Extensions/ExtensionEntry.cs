/*
 * Stores a plain record of five strings and one integer, each behind a get/set property with no
 * checks; unset values stay null or zero.
 */
namespace Iron.BarCode.Extensions{
    internal class ExtensionEntry
    {
        string text1;
        string text2;
        int number;
        string text3;
        string text4;
        string text5;
public string Text1 { get => text1; set => text1 = value; }
public string Text2 { get => text2; set => text2 = value; }
public  int Number { get => number; set => number= value; }
public string Text3 { get => text3; set => text3= value; }
public string Text4 { get => text4; set => text4= value; }
public string Text5 { get => text5; set => text5= value; }
    }
}
