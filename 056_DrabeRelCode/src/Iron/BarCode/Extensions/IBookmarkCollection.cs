/*
 * An ordered bookmark collection with first and last entries and a parent, supporting insertion at
 * either end or next to an existing bookmark, and removal by reference or by int index.
 */
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    internal interface IBookmarkCollection
    {
        int Count { get; }
        IBookmark FirstBookmark { get; }
        IBookmark LastBookmark { get; }
        IBookmark Parent { get; }
        IBookmark AddBookmarkAtEnd(string text, int pageIndex);
        IBookmark AddBookmarkAtStart(string text, int pageIndex);
        List<IBookmark> GetAllBookmarks();
        IBookmark GetNextBookmark(IBookmark bookmark);
        IBookmark GetPreviousBookmark(IBookmark bookmark);
        /// <summary>
        /// GetEnumerator is declared here without IEnumerable, so foreach works through the
        /// enumerator pattern, but LINQ extension methods do not apply.
        /// </summary>
        IEnumerator<IBookmark> GetEnumerator();
        IBookmark InsertBookmarkAfter(string text, int pageIndex, IBookmark bookmark);
        IBookmark InsertBookmarkBefore(string text, int pageIndex, IBookmark bookmark);
        void RemoveBookmark(IBookmark bookmark);
        void RemoveBookmarkAt(int index);
    }
}
