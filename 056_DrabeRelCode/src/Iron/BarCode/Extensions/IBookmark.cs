/*
 * A bookmark node that carries both int ids (parent, first child, next, previous) and direct
 * object links to the same neighbours, plus its children and siblings as collections. Only
 * PageIndex and Text can be set after creation.
 */
using System.ComponentModel;
namespace Iron.BarCode.Extensions
{
    [Browsable(false)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal interface IBookmark
    {
        int Id { get; }
        int ParentId { get; }
        int FirstChildId { get; }
        int NextId { get; }
        int PreviousId { get; }
        IBookmarkCollection Children { get; }
        BookmarkDestinationType DestinationType { get; }
        IBookmark NextBookmark { get; }
        IBookmark PreviousBookmark { get; }
        string Hierarchy { get; }
        string DestinationName { get; }
        int PageIndex { get; set; }
        IBookmark Parent { get; }
        IBookmarkCollection Siblings { get; }
        string Text { get; set; }
        /// <summary>
        /// Both add methods take only the text and the page index, and return the new IBookmark.
        /// </summary>
        IBookmark AddNextBookmark(string text, int pageIndex);
        IBookmark AddChildBookmark(string text, int pageIndex);
    }
}
