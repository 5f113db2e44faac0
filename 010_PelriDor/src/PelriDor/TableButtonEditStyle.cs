/*
 * Where an edit's button or label sits, or that none appears.
 */
namespace PelriDor
{
    public enum TableButtonEditStyle
    {
        ButtonLeft,
        ButtonRight,
        NoButton,
        LabelLeft,
        LabelRight
    }
}
