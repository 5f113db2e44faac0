/*
 * Defines the objects attached to rows of the VAT tree. An abstract base fixes the row's NodeType
 * and glyph settings, and each subclass keeps the group, subgroup, VAT or account objects it was
 * built from. Each subclass builds its NodeStyle through one NodeStyle factory, using the colors
 * and fonts exposed by VatGridControl. It also exposes the VAT difference of its own amounts,
 * which DifferenceHelper reads for the Difference column only.
 */
using DevExpress.XtraTreeList.Nodes;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

/// <summary>
/// Each subclass fixes NodeType at construction, so callers can switch on it instead of testing the
/// concrete type.
/// </summary>
public abstract class VatTreeNodeDataBase(NodeType nodeType)
{
    public NodeType NodeType { get; } = nodeType;
    /// <summary>
    /// The glyph settings default to off with no image; they are the only settable state in these
    /// classes.
    /// </summary>
    public bool ShowGlyph { get; set; } = false;
    public DevExpress.Utils.Svg.SvgImage? SvgGlyph { get; set; } = null;

    /// <summary>
    /// Each override builds a new style on every call from the grid's current colors and fonts, so
    /// changes to the grid's colors show on the next call.
    /// </summary>
    public abstract NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl);
    public abstract decimal VatDifference { get; }
}

public class GroupNodeData(VatGroup group) : VatTreeNodeDataBase(NodeType.Group)
{
    public VatGroup Group { get; } = group;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        // The group header uses two fonts: GroupHeaderFont becomes the default, and
        // GroupCategoryHeaderFont overrides it for the Category column only.
        return NodeStyle.CreateGroupHeaderStyle(
            gridControl.GroupBackColor,
            gridControl.GroupForeColor,
            gridControl.GroupBorderColor,
            gridControl.GroupHeaderFont,
            gridControl.GroupCategoryHeaderFont);
    }

    /// <summary>
    /// A group header row shows the difference for the whole group, taken from the group's own
    /// total amounts.
    /// </summary>
    public override decimal VatDifference => Group.TotalAmounts.VatAmountDifference;

}

public class SubGroupNodeData(VatSubGroup subGroup, VatGroup parentGroup) : VatTreeNodeDataBase(NodeType.SubGroup)
{
    public VatSubGroup SubGroup { get; } = subGroup;
    public VatGroup ParentGroup { get; } = parentGroup;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        return NodeStyle.CreateSubGroupHeaderStyle(
            gridControl.SubGroupBackColor,
            gridControl.SubGroupForeColor,
            gridControl.GroupBorderColor,
            gridControl.GroupHeaderFont);
    }

    public override decimal VatDifference => SubGroup.TotalAmounts.VatAmountDifference;

}

public class VatNodeData(VatSummary vat, VatGroup? parentGroup, VatSubGroup? parentSubGroup = null) : VatTreeNodeDataBase(NodeType.Vat)
{
    public VatSummary Vat { get; } = vat;
    public VatGroup? ParentGroup { get; } = parentGroup;
    public VatSubGroup? ParentSubGroup { get; } = parentSubGroup;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        // Errors take precedence over warnings, so a VAT with both highlighted gets
        // ErrorBackColor. A VAT with neither falls back to VatBackColor.
        var backColor = Vat.HasHighlightedErrors ? gridControl.ErrorBackColor :
                       Vat.HasHighlightedWarnings ? gridControl.WarningBackColor :
                       gridControl.VatBackColor;
        // The hover color follows the same precedence, with HoveredGroupRowBackColor as the normal
        // case.
        var hoverColor = Vat.HasHighlightedErrors ? gridControl.ErrorBackColorHover :
                        Vat.HasHighlightedWarnings ? gridControl.WarningBackColorHover :
                        gridControl.HoveredGroupRowBackColor;

        return NodeStyle.CreateVatGroupStyle(
            backColor,
            gridControl.VatForeColor,
            gridControl.GroupBorderColor,
            hoverColor,
            gridControl.VatFont);
    }

    public override decimal VatDifference => Vat.TotalAmounts.VatAmountDifference;

}

/// <summary>
/// An account row carries its VAT plus the optional group and subgroup, so handlers can reach the
/// chain above it from the row; the group and subgroup may be null.
/// </summary>
public class AccountNodeData(AccountSummary account, VatSummary parentVat, VatGroup? parentGroup, VatSubGroup? parentSubGroup = null)
    : VatTreeNodeDataBase(NodeType.Account)
{
    public AccountSummary Account { get; } = account;
    public VatSummary ParentVat { get; } = parentVat;
    public VatGroup? ParentGroup { get; } = parentGroup;
    public VatSubGroup? ParentSubGroup { get; } = parentSubGroup;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        // This follows the same error-over-warning order as VatNodeData. In the normal case it
        // uses NormalBackColor and HoveredRowBackColor instead of the VAT row colors.
        var backColor = Account.HasHighlightedErrors ? gridControl.ErrorBackColor :
                       Account.HasHighlightedWarnings ? gridControl.WarningBackColor :
                       gridControl.NormalBackColor;
        var hoverColor = Account.HasHighlightedErrors ? gridControl.ErrorBackColorHover :
                        Account.HasHighlightedWarnings ? gridControl.WarningBackColorHover :
                        gridControl.HoveredRowBackColor;

        return NodeStyle.CreateAccountStyle(
            backColor,
            gridControl.NormalForeColor,
            gridControl.GroupBorderColor,
            hoverColor,
            gridControl.AccountFont);
    }

    /// <summary>
    /// The difference comes from Account.Amounts, not from a total.
    /// </summary>
    public override decimal VatDifference => Account.Amounts.VatAmountDifference;

}

/// <summary>
/// A total row receives its amounts as a separate argument instead of reading Group.TotalAmounts,
/// so the caller decides which figures the row shows.
/// </summary>
public class GroupTotalNodeData(VatGroup group, Amounts totalAmounts) : VatTreeNodeDataBase(NodeType.GroupTotal)
{
    public VatGroup Group { get; } = group;
    public Amounts TotalAmounts { get; } = totalAmounts;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        return NodeStyle.CreateGroupTotalStyle(
            gridControl.GroupBackColor,
            gridControl.GroupForeColor,
            gridControl.GroupBorderColor,
            gridControl.GroupCategoryHeaderFont);
    }

    public override decimal VatDifference => TotalAmounts.VatAmountDifference;

}

/// <summary>
/// Holds the same data as GroupTotalNodeData and differs only in NodeType and in a style with no
/// border flags set.
/// </summary>
public class FinishGroupTotalNodeData(VatGroup group, Amounts totalAmounts) : VatTreeNodeDataBase(NodeType.FinishGroupTotal)
{
    public VatGroup Group { get; } = group;
    public Amounts TotalAmounts { get; } = totalAmounts;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        return NodeStyle.CreateFinishGroupTotalStyle(
            gridControl.GroupBackColor,
            gridControl.GroupForeColor,
            gridControl.GroupBorderColor,
            gridControl.GroupCategoryHeaderFont);
    }

    public override decimal VatDifference => TotalAmounts.VatAmountDifference;

}

/// <summary>
/// Like FinishGroupTotalNodeData, but styled with a top border only and FinishMainGroupHeaderFont.
/// </summary>
public class FinishMainGroupTotalNodeData(VatGroup group, Amounts totalAmounts) : VatTreeNodeDataBase(NodeType.FinishMainGroupTotal)
{
    public VatGroup Group { get; } = group;
    public Amounts TotalAmounts { get; } = totalAmounts;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        return NodeStyle.CreateFinishMainGroupTotalStyle(
            gridControl.GroupBackColor,
            gridControl.GroupForeColor,
            gridControl.GroupBorderColor,
            gridControl.FinishMainGroupHeaderFont);
    }

    public override decimal VatDifference => TotalAmounts.VatAmountDifference;

}

/// <summary>
/// A subgroup total reads its difference from SubGroup.TotalAmounts rather than from amounts passed
/// in.
/// </summary>
public class SubGroupTotalNodeData(VatSubGroup subGroup, VatGroup parentGroup, bool isLastSubGroup = false) : VatTreeNodeDataBase(NodeType.SubGroupTotal)
{
    public VatSubGroup SubGroup { get; } = subGroup;
    public VatGroup ParentGroup { get; } = parentGroup;
    public bool IsLastSubGroup { get; } = isLastSubGroup;

    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        return NodeStyle.CreateSubGroupTotalStyle(
            gridControl.SubGroupBackColor,
            gridControl.SubGroupForeColor,
            gridControl.GroupBorderColor,
            gridControl.GroupHeaderFont,
            false);
    }

    public override decimal VatDifference => SubGroup.TotalAmounts.VatAmountDifference;

}

/// <summary>
/// A spacer row with no data of its own.
/// </summary>
public class SeparatorNodeData() : VatTreeNodeDataBase(NodeType.GroupSeparator)
{
    public override NodeStyle GetStyle(TreeListNode node, VatGridControl gridControl)
    {
        // Use normal background color for separator to make it same color as the grid
        return NodeStyle.CreateSeparatorStyle(
            gridControl.NormalBackColor,
            gridControl.NormalBackColor,
            gridControl.NormalBackColor);
    }

    /// <summary>
    /// The difference is always zero, so DifferenceHelper classifies a separator as
    /// DifferenceType.None and never gives it the positive or negative color.
    /// </summary>
    public override decimal VatDifference => 0m;

}
