/*
 * Feeds a tree list's node template, then its other HTML templates, to the base viewer and
 * forwards the viewer's layout changes to that list; Fill must precede LayoutChanged.
 */
using DevExpress.Utils.Html;
using DevExpress.XtraTreeList;
using System.Collections.Generic;

namespace DevExpress.HTML.Demos
{
    public class TreeListTemplateCodeViewer : TemplateCodeViewer
    {
        TreeList treeList;
        public void Fill(TreeList treeList)
        {
            this.treeList = treeList;
            var list = new List<HtmlTemplate>();
            list.Add(treeList.NodeHtmlTemplate);
            list.AddRange(treeList.HtmlTemplates);
            FillTemplates(list);
        }
        protected override void LayoutChanged()
        {
            treeList.LayoutChanged();
        }
    }
}
