/*
 * Edits the settings of one cockpit column by binding a name, column type, budgets, fiscal year,
 * date range, static flag, formula and cost center to a CockpitColumnSettingsViewModel each time
 * the view is activated. A change of column type swaps between the default panel and the formula
 * panel. The formula box has its own suggestion list: every text change checks partial validity,
 * finds the word and last token before the caret, and offers columns or operators, which arrow
 * keys, Enter or a click insert. Cost centers appear in a grid lookup with a hand-written filter
 * on code and name. OK checks the name, the date order and the full formula locally, then runs the
 * view model's validate-and-add command.
 */
using System.Collections.Immutable;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

public partial class CockpitColumnSettingsView : XtraUserControl, IViewFor<CockpitColumnSettingsViewModel>
{
    /// <summary>
    /// Popup list of formula suggestions; it is parented to this control, so its Location and
    /// Bounds are in this control's client coordinates, and it is shown or hidden only through
    /// Visible.
    /// </summary>
    private ListBox suggestionListBox;
    private ToolStripDropDown suggestionDropDown;
    /// <summary>
    /// Copied from the view model on activation; while true, the next formula TextChanged only
    /// clears it and returns, so that one change gets no validation and no suggestions.
    /// </summary>
    private bool isEditMode;

    /// <summary>
    /// These attributes keep the designer from showing or serializing the view model.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CockpitColumnSettingsViewModel ViewModel { get; set; }

    /// <summary>
    /// A value of any other type is stored as null because of the `as` cast.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as CockpitColumnSettingsViewModel;
    }

    /// <summary>
    /// InitializeComponent must run first because InitializeCustomComponents reads tb_Formula's
    /// font. The minimum size pins the width to the designed width with no minimum height. In
    /// design mode no activation is registered, so no view model is needed there.
    /// </summary>
    public CockpitColumnSettingsView()
    {
        InitializeComponent();
        InitializeCustomComponents();
        SetupCostCenterSearch();
        MinimumSize = new Size(Width, 0);
        if (this.IsInDesignMode())
            return;

        // OnWhenActivated runs on every activation, and the bag it fills is disposed on
        // deactivation.
        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// Builds the suggestion list with IntegralHeight off so the exact height holds: room for nine
    /// lines plus 3 pixels, e.g. a font height of 17 gives 9 × 17 + 3 = 156 pixels.
    /// </summary>
    private void InitializeCustomComponents()
    {
        suggestionListBox = new ListBox
        {
            Visible = false,
            Font = tb_Formula.Font,
            IntegralHeight = false,
            Height = 9 * tb_Formula.Font.Height + 3
        };

        // A click inserts the selected entry, and TabStop is off so tabbing never lands on the
        // list.
        suggestionListBox.Click += SuggestionListBox_Click;
        suggestionListBox.TabStop = false;
        Controls.Add(suggestionListBox);
    }

    /// <summary>
    /// Wires bindings, subscriptions and event handlers for one activation, adding most of them to
    /// the disposables so they are torn down on deactivation.
    /// </summary>
    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        isEditMode = ViewModel.IsEditMode;

        // Throws ArgumentNullException when the view is activated without a view model.
        ArgumentNullException.ThrowIfNull(ViewModel);

        // Subscribe to CostCenters changes
        ViewModel.WhenAnyValue(x => x.CostCenters)
            .Subscribe(costCenters =>
            {
                // Store the cost centers
                gridLookUp_CostCenters.Properties.DataSource = costCenters;
                gridLookUp_CostCenters.Properties.ValueMember = null; // Use the whole object
                gridLookUp_CostCenters.Properties.DisplayMember = "Name";

                // Get the LookUpEdit's grid view
                var view = gridLookUp_CostCenters.Properties.View;
                // Replaces the popup's columns with fixed Code and Name columns.
                ConfigureGridLookUpView(view);

                SetupCostCenterSearch();

                // Replaces the two Combo buttons from the designer with a single one.
                gridLookUp_CostCenters.Properties.Buttons.Clear();
                gridLookUp_CostCenters.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));

                // Display the selected item's name in the editor
                this.gridLookUp_CostCenters.CustomDisplayText += (s, e) =>
                {
                    // Shows a selected cost center as "Code - Name", the same string the row
                    // filter in SetupCostCenterSearch compares with to decide whether to show
                    // every row.
                    if (e.Value is CostCenter team)
                    {
                        e.DisplayText = team.Code + " - " + team.Name;
                    }
                };

                // Force refresh after data is loaded
                this.gridLookUp_CostCenters.Refresh();
            });

        // Two-way binding; with ValueMember cleared, EditValue holds the CostCenter object itself,
        // not an id.
        this.Bind(ViewModel,
            vm => vm.SelectedCostCenter,
            v => v.gridLookUp_CostCenters.EditValue)
            .DisposeWith(disposables);

        // Basic Property Binding
        this.Bind(ViewModel, vm => vm.Name.Text, x => x.tb_Name.Text)
            .DisposeWith(disposables);

        // Links the localize button's view model to the same Name value as tb_Name, using the
        // activation's disposables for cleanup.
        this.btn_LocalizeName.ViewModel.BindString(ViewModel.Name, disposables);

        // The column type list and the selection are bound separately; the lookup shows each
        // entry's Name property as set in the designer.
        this.Bind(ViewModel,
                vm => vm.ColumnTypes,
                v => v.lookUpEditColumnType.Properties.DataSource)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.SelectedColumnType,
                v => v.lookUpEditColumnType.EditValue)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.Budgets,
                v => v.lookUpEditBudget.Properties.DataSource)
            .DisposeWith(disposables);

        // The same Budgets list feeds both the single-choice lookup and the checked combo, whose
        // checked ids are pushed to the view model by budgetChangedHandler.
        this.Bind(ViewModel,
                vm => vm.Budgets,
                v => v.checkedComboBudget.Properties.DataSource)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.SelectedBudget,
                v => v.lookUpEditBudget.EditValue)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.FiscalYears,
                v => v.lookUpEditFY.Properties.DataSource)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.SelectedFiscalYear,
                v => v.lookUpEditFY.EditValue)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.DateFrom,
                v => v.dateFrom.EditValue)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.DateTo,
                v => v.dateTo.EditValue)
            .DisposeWith(disposables);

        // The checkbox drives IsStatic, and the IsStatic subscription below asks the view model to
        // rebuild its fiscal year list.
        this.Bind(ViewModel,
                vm => vm.IsStatic,
                v => v.ce_StaticFiscalYear.EditValue)
            .DisposeWith(disposables);

        this.Bind(ViewModel,
                vm => vm.Formula,
                v => v.tb_Formula.EditValue)
            .DisposeWith(disposables);

        // Hidden here; ColumnTypeChanged then decides which panel shows, because WhenAnyValue
        // emits the current column type as soon as it is subscribed.
        panelForFormula.Visible = false;

        ViewModel.WhenAnyValue(x => x.SelectedColumnType)
            .Subscribe(x => ColumnTypeChanged(x))
            .DisposeWith(disposables);

        ViewModel.WhenAnyValue(x => x.IsStatic)
            .Subscribe(x => FYsContentChanged(x))
            .DisposeWith(disposables);

        // Clicking the close button executes CloseCommand.
        this.btn_Close.BindCommand(ViewModel.CloseCommand)
            .DisposeWith(disposables);

        ViewModel.WhenAnyValue(x => x.Ranges)
            .Subscribe(ranges =>
            {
                // Layout is suspended while the pills are replaced, so they are laid out once at
                // ResumeLayout.
                pillsControl.SuspendLayout();

                // Convert ranges to pills
                var pills = ranges.Select(range => new Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills.PillData(
                    range.Name,
                    range
                )).ToArray();

                // Each range becomes a pill labelled with its Name and carrying the range itself
                // as Tag, which the click handler casts back to QuarterRange.
                pillsControl.SetPills(pills);
                pillsControl.ResumeLayout();
                pillsControl.AutoScroll = false;
            })
            .DisposeWith(disposables);

        // Show the duplicate warning to the user
        ViewModel.ShowDuplicateWarning.RegisterHandler(interaction =>
        {
            // Shows the view model's text in a modal warning box, then answers with Unit so the
            // waiting interaction can continue.
            XtraMessageBox.Show(interaction.Input, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            interaction.SetOutput(Unit.Default);
        });

        // Turns a pill click into SelectDataRange with the pill's range; the Tag must be a
        // QuarterRange or the cast throws.
        PillClickedEventHandler pillClickedHandler = (sender, e) =>
        {
            if (ViewModel != null)
            {
                var selectedRange = (Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.QuarterRange)e.Pill.Tag;
                ViewModel.SelectDataRange.Execute(selectedRange).Subscribe().DisposeWith(disposables);
            }
        };
        pillsControl.PillClicked += pillClickedHandler;

        // Removes the pill handler when the activation ends.
        disposables.Add(Disposable.Create(() => pillsControl.PillClicked -= pillClickedHandler));
        // Rebuilds the whole list of checked budget ids on every change, e.g. items with ids 5 and
        // 7 checked give [5, 7]; each item's Value must be an int for the cast.
        EventHandler budgetChangedHandler = (s, e) =>
        {
            // Collect the ids of the checked budgets
            var selectedIds = checkedComboBudget.Properties.Items
                .Cast<CheckedListBoxItem>()
                .Where(item => item.CheckState == CheckState.Checked)
                .Select(item => (int)item.Value)
                .ToList();

            ViewModel.SelectedBudgetIds = selectedIds;
        };
        this.checkedComboBudget.EditValueChanged += budgetChangedHandler;
        disposables.Add(Disposable.Create(() => checkedComboBudget.EditValueChanged -= budgetChangedHandler));

        // Hooks only the direct children and the view itself, so a click on them can close the
        // suggestion list; controls nested inside panels are not hooked.
        foreach (Control control in this.Controls)
        {
            control.MouseDown += OnControlMouseDown;
        }
        this.MouseDown += OnControlMouseDown;  // For the main view itself

        tb_Formula.TextChanged += tb_Formula_TextChanged;
        tb_Formula.KeyDown += tb_Formula_KeyDown;
        tb_Formula.PreviewKeyDown += tb_Formula_PreviewKeyDown;

        // Detaches the mouse and formula-box handlers on deactivation, using the same Controls
        // collection.
        disposables.Add(Disposable.Create(() =>
        {
            foreach (Control control in this.Controls)
            {
                control.MouseDown -= OnControlMouseDown;
            }
            this.MouseDown -= OnControlMouseDown;

            tb_Formula.TextChanged -= tb_Formula_TextChanged;
            tb_Formula.KeyDown -= tb_Formula_KeyDown;
            tb_Formula.PreviewKeyDown -= tb_Formula_PreviewKeyDown;
        }));
    }

    /// <summary>
    /// Drives the suggestion list. For "[Sales] + " the last token is "+", so columns are offered;
    /// for "[Sales]" it is the column, so operators are offered; for "[A] + [Sa" the current word
    /// is "Sa" and the last token is empty, so columns starting with "Sa" are offered.
    /// </summary>
    private void tb_Formula_TextChanged(object sender, EventArgs e)
    {
        if (isEditMode)
        {
            isEditMode = false;
            return;
        }

        //validate the formula
        if (!string.IsNullOrWhiteSpace(tb_Formula.Text))
        {
            // The icon and the message share one visibility; empty or whitespace text leaves them
            // as they were.
            lbl_formula_warning.Visible = lbl_formula_valid.Visible = !IsFormulaPartialValid(tb_Formula.Text);
        }

        // Get the current word before the caret
        var currentWord = GetCurrentWord(tb_Formula.Text, tb_Formula.SelectionStart);

        // Get the last complete token before the caret
        var lastToken = GetLastToken(tb_Formula.Text, tb_Formula.SelectionStart);

        // Step 1: Show available columns when empty or after operator
        if (string.IsNullOrWhiteSpace(lastToken) && string.IsNullOrEmpty(currentWord))
        {
            // Reached for empty text or text ending in "(" or "[" with the caret after it; each
            // distinct column title is offered wrapped in brackets.
            var availableColumns = ViewModel.ColumnsForIntellisense
                .Select(c => c.Title)
                .Distinct()
                .Select(name => $"[{name}]")
                .ToList();

            ShowSuggestions(availableColumns);
            return;
        }

        // Step 2: Show operators after completing a column or number
        if (IsColumnFormat(lastToken) || IsNumber(lastToken))
        {
            var operators = new List<string> { "+", "-", "*", "/" };
            ShowSuggestions(operators);
            return;
        }

        // Step 3: Show available columns after operator
        if (IsOperator(lastToken))
        {
            var availableColumns = ViewModel.ColumnsForIntellisense
                .Select(c => c.Title)
                .Distinct()
                .Select(name => $"[{name}]")
                .ToList();

            ShowSuggestions(availableColumns);
            return;
        }

        // Step 4: Filter columns while typing inside [ ]
        if (!string.IsNullOrEmpty(currentWord))
        {
            // Matches titles by prefix, ignoring case; an empty result still shows an empty list.
            var filteredList = ViewModel.ColumnsForIntellisense
                .Select(s => s.Title)
                .Distinct()
                .Where(s => s.StartsWith(currentWord, StringComparison.OrdinalIgnoreCase))
                .Select(name => $"[{name}]")
                .ToList();

            ShowSuggestions(filteredList);
        }
    }

    /// <summary>
    /// Refilling the list clears its selection, so the first Down key selects the first entry. The
    /// list is placed at the bottom-left corner of tb_Formula, converted from screen to this
    /// control's coordinates, because the box sits inside panelForFormula while the list does not.
    /// It matches the box's width and is brought to the front so it draws over the panels.
    /// </summary>
    private void ShowSuggestions(List<string> items)
    {
        suggestionListBox.Items.Clear();
        suggestionListBox.Items.AddRange(items.Cast<object>().ToArray());

        // Calculate position for the listbox
        Point pos = tb_Formula.PointToScreen(new Point(0, tb_Formula.Height));
        suggestionListBox.Location = this.PointToClient(pos);
        suggestionListBox.Width = tb_Formula.Width;
        suggestionListBox.Visible = true;
        suggestionListBox.BringToFront();
    }

    /// <summary>
    /// Scans back from the caret, skipping spaces, and returns the last complete column reference,
    /// number or operator. For "[A] 12" it returns "12", for "3 +" it returns "+", and it returns
    /// "" when the text ends in a letter, "(" or a "]" with no "[" before it.
    /// </summary>
    private string GetLastToken(string text, int caretIndex)
    {
        if (string.IsNullOrWhiteSpace(text) || caretIndex == 0 || caretIndex > text.Length)
            return "";

        int end = caretIndex - 1;

        // Skip trailing spaces
        while (end >= 0 && char.IsWhiteSpace(text[end])) end--;

        // Case 1: Column reference
        if (end >= 0 && text[end] == ']')
        {
            int bracketEnd = end;
            end--; // move inside the brackets
            while (end >= 0 && text[end] != '[') end--;
            if (end >= 0)
            {
                // Includes both brackets: the length runs from the "[" index to the "]" index
                // inclusive.
                return text.Substring(end, bracketEnd - end + 1); // e.g., "[ColumnName]"
            }
        }

        // Case 2: Number or decimal
        if (end >= 0)
        {
            if (char.IsDigit(text[end]) || text[end] == '.')
            {
                int numberEnd = end;
                while (end >= 0 && (char.IsDigit(text[end]) || text[end] == '.')) end--;
                // For "[A]+12" with the caret at 6, the scan stops on "+" at index 3, so this
                // returns Substring(4, 2), which is "12".
                return text.Substring(end + 1, numberEnd - end);
            }
        }

        // Case 3: Operator
        if (end >= 0 && "+-*/".Contains(text[end]))
        {
            return text[end].ToString();
        }

        // Unknown or empty
        return "";
    }

    /// <summary>
    /// Full check used when OK is pressed: an operand, which is a balanced parenthesized group, a
    /// bracketed column or a number with an optional fraction, then any number of operator–operand
    /// pairs, with spaces allowed between them. The balancing groups make parentheses pair up, but
    /// the text inside a group is matched only for balance. "[A] + 2 * ([B] - 1)" passes; "[A] +"
    /// fails.
    /// </summary>
    private bool IsFormulaValid(string formula)
    {
        if (string.IsNullOrWhiteSpace(formula)) return false;
        if (!AreParenthesesBalanced(formula)) return false;

        var pattern = @"^\s*(
                    (\((?>[^()]+|(?<open>\()|(?<-open>\)))+(?(open)(?!))\))# Parenthesized expression (balanced)
                    |                                                      # OR
                    (\[[^\[\]]+\]|\d+(\.\d+)?))                            # Column or number
                    (\s*[\+\-\*/]\s*
                    (
                        \((?>[^()]+|(?<open>\()|(?<-open>\)))+(?(open)(?!))\)
                        |
                        (\[[^\[\]]+\]|\d+(\.\d+)?)
                    ))*
                \s*$";


        // IgnorePatternWhitespace lets the pattern's layout spaces and # notes be ignored; spaces
        // in the formula are matched by the explicit \s* parts.
        return Regex.IsMatch(formula, pattern, RegexOptions.IgnorePatternWhitespace);
    }

    /// <summary>
    /// Fails as soon as a ")" has no open "(" before it, e.g. ")(" fails on its first character,
    /// and fails at the end if any "(" stays open, e.g. "(()".
    /// </summary>
    private bool AreParenthesesBalanced(string input)
    {
        int balance = 0;
        foreach (char c in input)
        {
            if (c == '(') balance++;
            else if (c == ')') balance--;
            if (balance < 0) return false; // More ')' than '('
        }
        return balance == 0;
    }

    /// <summary>
    /// Looser check for text still being typed, shown live by the warning labels. Characters that
    /// form no token, such as an unclosed "[Sa", letters outside brackets or spaces, are skipped by
    /// the tokenizer, and the tokens then run through a two-state machine that alternates operand
    /// and operator. "[A] + [Sa" passes because it ends in "[" and word characters; "[A] [B]" fails
    /// on the second operand.
    /// </summary>
    private bool IsFormulaPartialValid(string formula)
    {
        if (string.IsNullOrWhiteSpace(formula))
            return true;

        // Check balanced brackets
        int openBrackets = formula.Count(c => c == '[');
        // Only more closing than opening marks fails here; open ones may still be closed later.
        int closeBrackets = formula.Count(c => c == ']');
        if (closeBrackets > openBrackets)
            return false;

        // Check balanced parentheses
        int openParens = formula.Count(c => c == '(');
        int closeParens = formula.Count(c => c == ')');
        if (closeParens > openParens)
            return false;


        // Split formula into tokens: columns, numbers, operators, parentheses
        var tokenRegex = @"(\[[^\[\]]*\]|\d+(\.\d+)?|[\+\-\*/]|\(|\))";
        // "[]" is taken as a token, but IsOperand requires at least one character between the
        // brackets, so it fails the check below.
        var tokens = Regex.Matches(formula, tokenRegex)
                          .Cast<Match>()
                          .Select(m => m.Value)
                          .ToList();

        // Track expression structure
        Stack<string> parentheses = new();
        // Starts expecting an operand or "(" and switches after each operand, ")" or operator.
        bool expectOperandOrOpenParen = true; // Start expecting column/number/open paren

        for (int i = 0; i < tokens.Count; i++)
        {
            string token = tokens[i];

            if (token == "(")
            {
                parentheses.Push("(");
                if (!expectOperandOrOpenParen)
                    return false; // '(' not allowed after operand or ')'
            }
            else if (token == ")")
            {
                if (parentheses.Count == 0)
                    return false; // Unbalanced ')'

                // An operator right before ")" or an empty "()" leaves the machine expecting an
                // operand here.
                if (expectOperandOrOpenParen)
                    return false; // Can't have '()'

                parentheses.Pop();
                expectOperandOrOpenParen = false;
            }
            else
            {
                if (expectOperandOrOpenParen)
                {
                    if (IsOperand(token))
                        expectOperandOrOpenParen = false;
                    else
                        return false; // Expected operand or '(' but got something else
                }
                else
                {
                    if (IsOperator(token))
                        expectOperandOrOpenParen = true;
                    else
                        return false; // Expected operator
                }
            }
        }

        // Handle trailing character state
        string trimmed = formula.TrimEnd();

        // A formula that stops where an operand is due passes only when it ends in an operator,
        // "(", "[" or "[" plus word characters; e.g. "abc" yields no tokens and fails here.
        if (expectOperandOrOpenParen)
        {
            // We expect an operand next

            // Allow partial if it ends with '[' or '[' followed by partial word chars (spaces allowed)
            if (trimmed.EndsWith("[") ||
                Regex.IsMatch(trimmed, @"\[\w*$") ||
                Regex.IsMatch(trimmed, @"[\+\-\*/]\s*$") ||
                trimmed.EndsWith("("))
            {
                return true;
            }

            // Otherwise, not valid partial
            return false;
        }
        // else no expectation, expression structure OK

        return true;
    }

    /// <summary>
    /// Marks Up, Down and Enter as input keys, so they reach tb_Formula_KeyDown instead of being
    /// used for navigation.
    /// </summary>
    private void tb_Formula_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Mark navigation keys as input so they don't trigger focus change
        if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter)
        {
            e.IsInputKey = true;
        }
    }

    /// <summary>
    /// Uses Cursor.Position rather than e.Location because the sender can be any hooked control,
    /// while the list's Bounds are in this control's coordinates.
    /// </summary>
    private void OnControlMouseDown(object sender, MouseEventArgs e)
    {
        if (suggestionListBox.Visible)
        {
            // Convert the click point to suggestion list client coordinates
            Point clickPoint = this.PointToClient(Cursor.Position);

            // If the click is outside the suggestion list, hide it
            if (!suggestionListBox.Bounds.Contains(clickPoint))
            {
                suggestionListBox.Visible = false;
            }
        }
    }
    private void tb_Formula_KeyDown(object sender, KeyEventArgs e)
    {
        // Only handle if suggestions are visible
        if (!suggestionListBox.Visible || suggestionListBox.Items.Count == 0)
            return;

        switch (e.KeyCode)
        {
            case Keys.Down:
                // After a refill SelectedIndex is -1, so Down selects the first entry and Up wraps
                // to the last; both wrap at the ends.
                if (suggestionListBox.SelectedIndex < suggestionListBox.Items.Count - 1)
                    suggestionListBox.SelectedIndex++;
                else
                    suggestionListBox.SelectedIndex = 0; // Wrap to first

                e.Handled = true; // Prevent default behavior
                break;

            case Keys.Up:
                if (suggestionListBox.SelectedIndex > 0)
                    suggestionListBox.SelectedIndex--;
                else
                    suggestionListBox.SelectedIndex = suggestionListBox.Items.Count - 1; // Wrap to last

                e.Handled = true; // Prevent default behavior
                break;

            case Keys.Enter:
                // Insert the selected suggestion
                if (suggestionListBox.SelectedItem != null)
                {
                    // Enter inserts only when an entry is selected; otherwise the key is left
                    // unhandled. The click handler ignores its arguments, so nulls are passed.
                    SuggestionListBox_Click(null, null);
                    e.Handled = true; // Prevent default behavior
                }
                break;
        }
    }

    private void SuggestionListBox_Click(object? sender, EventArgs e)
    {
        InsertSelectedSuggestion();
    }

    /// <summary>
    /// For "[A] + [Sa" with the caret at 9, the current word "Sa" starts at 7, the "[" at 6 widens
    /// the span to (6, 3), and "[Sa" is replaced by the chosen "[Sales]". The SelectedText
    /// assignment raises TextChanged, which can show the list again, so it is hidden afterwards.
    /// </summary>
    private void InsertSelectedSuggestion()
    {
        if (suggestionListBox.SelectedItem == null)
            return;

        // Get the current word and its position
        var currentWord = GetCurrentWord(tb_Formula.Text, tb_Formula.SelectionStart);
        // Start of the partial word; the suggestion replaces that span together with an opening
        // '[' typed just before it, and when there is neither it is inserted at the caret.
        var startPosition = tb_Formula.SelectionStart - currentWord.Length;
        var replaceLength = currentWord.Length;
        if (startPosition > 0 && tb_Formula.Text[startPosition - 1] == '[')
        {
            startPosition--;
            replaceLength++;
        }

        // Select the current word
        tb_Formula.Select(startPosition, replaceLength);

        // Replace the current word with the selected suggestion
        tb_Formula.SelectedText = suggestionListBox.SelectedItem.ToString();

        // Hide the suggestion list
        suggestionListBox.Visible = false;

        // Focus back on the text field
        tb_Formula.Focus();
    }

    /// <summary>
    /// Walks back from the caret over letters, digits and underscores; for "[A] + [Sa" with the
    /// caret at 9 it returns "Sa", and with a space or bracket just before the caret it returns "".
    /// </summary>
    private string GetCurrentWord(string text, int caretIndex)
    {
        if (caretIndex == 0)
            return "";

        int start = caretIndex - 1;

        // Walk back over the word characters
        while (start >= 0 && (char.IsLetterOrDigit(text[start]) || text[start] == '_')) start--;
        start++;
        int length = caretIndex - start;
        if (length > 0 && start + length <= text.Length)
        {
            return text.Substring(start, length).Trim('[', ']'); // Remove brackets if present
        }

        return "";
    }

    /// <summary>
    /// True for any token wrapped in brackets; GetLastToken only returns such a token when it is a
    /// complete reference.
    /// </summary>
    private bool IsColumnFormat(string token)
    {
        return token.StartsWith("[") && token.EndsWith("]");
    }

    private bool IsNumber(string token)
    {
        // Used on tokens GetLastToken builds from digits and dots, so "1.2.3" fails and gets no
        // operator suggestions.
        return double.TryParse(token, out _);
    }

    private bool IsOperator(string token)
    {
        return token == "+" || token == "-" || token == "*" || token == "/";
    }

    /// <summary>
    /// Requires non-empty bracket content, or digits with an optional fraction; "1." and ".5" are
    /// not operands.
    /// </summary>
    private bool IsOperand(string token)
    {
        // Column format [ColumnName] or number
        return Regex.IsMatch(token, @"^\[[^\[\]]+\]$") || Regex.IsMatch(token, @"^\d+(\.\d+)?$");
    }

    /// <summary>
    /// Sets fixed widths of 200 and 333 pixels, with auto width off so they are kept; both columns
    /// filter by "contains".
    /// </summary>
    private void ConfigureGridLookUpView(GridView view)
    {
        // Clear existing columns
        view.Columns.Clear();

        // Column 1: Key/Description (e.g., 0200 - Management)
        GridColumn colCode = view.Columns.AddVisible("Code", "Code");
        colCode.Width = 200;
        colCode.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;

        GridColumn colName = view.Columns.AddVisible("Name", "Name");
        colName.Width = 333;
        colName.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
        // Configure view options
        view.OptionsView.ShowColumnHeaders = true;
        view.OptionsView.ShowIndicator = false; // Hide row indicators for cleaner look
        view.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
        view.OptionsView.ShowVerticalLines = DefaultBoolean.False;

        // Disable editing and focus on row selection
        view.OptionsBehavior.Editable = false;
        view.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        view.OptionsSelection.EnableAppearanceFocusedCell = false;

        // Disable column auto-width
        view.OptionsView.ColumnAutoWidth = false;
    }

    /// <summary>
    /// Sets the cost-center lookup to immediate, non-autocomplete filtering and installs a row
    /// filter that replaces the built-in one (Handled is true). While the text is empty or equals
    /// the selected item's "Code - Name", every row is shown; otherwise a row stays when its code
    /// or name contains the text, ignoring case, e.g. "man" keeps a name containing "Management".
    /// If the data source is not an IList&lt;CostCenter&gt;, every row is hidden while filtering.
    /// </summary>
    private void SetupCostCenterSearch()
    {
        gridLookUp_CostCenters.Properties.TextEditStyle = TextEditStyles.Standard;
        gridLookUp_CostCenters.Properties.PopupFilterMode = PopupFilterMode.Contains;
        gridLookUp_CostCenters.Properties.AutoComplete = false;
        gridLookUp_CostCenters.Properties.ImmediatePopup = true;

        var view = gridLookUp_CostCenters.Properties.View;
        view.OptionsView.ShowAutoFilterRow = false;

        view.CustomRowFilter += (s, e) =>
        {
            string text = gridLookUp_CostCenters.Text?.Trim().ToLower() ?? "";
            if (string.IsNullOrEmpty(text) ||
                (gridLookUp_CostCenters.EditValue is CostCenter selected &&
                 text == (selected.Code + " - " + selected.Name).Trim().ToLower()))
            {
                e.Visible = true;
                e.Handled = true;
                return;
            }

            var costCenter = (gridLookUp_CostCenters.Properties.DataSource as IList<CostCenter>)?[e.ListSourceRow];
            string code = costCenter?.Code?.ToString().ToLower() ?? "";
            string name = costCenter?.Name?.ToString().ToLower() ?? "";

            e.Visible = code.Contains(text) || name.Contains(text);
            e.Handled = true;
        };

        // The filter reads the current text, so it is re-run on popup, on value change and on
        // every text change.
        gridLookUp_CostCenters.Properties.Popup += (s, e) => view.RefreshData();
        gridLookUp_CostCenters.EditValueChanged += (s, e) => view.RefreshData();
        gridLookUp_CostCenters.TextChanged += (s, e) => view.RefreshData();
    }

    /// <summary>
    /// Asks the view model to rebuild the fiscal year list for the static or non-static mode.
    /// </summary>
    private void FYsContentChanged(bool isStatic)
    {
        ViewModel.SetAvailableFiscalYears(isStatic);
    }

    /// <summary>
    /// A null type leaves the panels unchanged. Key 3 shows only the formula panel; any other key
    /// shows the default panel, with the budget label and lookup only for key 2 and the cost-center
    /// label and lookup only for key 4.
    /// </summary>
    private void ColumnTypeChanged(Obbenix.Fa.Client.Framework.Presentation.Cockpit.Extensions.KeyName? columnType)
    {
        if (!columnType.HasValue)
            return;

        // Check if columnType.Key is equal to 3 for Formula Column
        if (columnType.Value.Key == 3)
        {
            panelDefault.Visible = false;
            panelForFormula.Visible = true;
        }
        else
        {
            panelDefault.Visible = true;
            panelForFormula.Visible = false;

            lbl_Budget.Visible = columnType.Value.Key == 2;
            lookUpEditBudget.Visible = columnType.Value.Key == 2;

            lbl_CostCenter.Visible = columnType.Value.Key == 4;
            gridLookUp_CostCenters.Visible = columnType.Value.Key == 4;
        }
    }

    /// <summary>
    /// Checks the name, the date order and the formula, setting every warning before returning so
    /// that all problems show at once. The dates count as invalid only when both parse and the
    /// start is later, e.g. 10 March to 1 March. The formula is checked whenever the box has text,
    /// whatever the column type.
    /// </summary>
    private async void Btn_Ok_Click(object sender, System.EventArgs e)
    {
        if (ViewModel is not null)
        {
            ViewModel.IsDateRange = false;

            var isFormulaInvalid = false;
            if (!string.IsNullOrWhiteSpace(tb_Formula.Text))
            {
                isFormulaInvalid = !IsFormulaValid(tb_Formula.Text);
                lbl_formula_warning.Visible = lbl_formula_valid.Visible = isFormulaInvalid;
            }

            bool nameInvalid = string.IsNullOrWhiteSpace(tb_Name.Text);
            lbl_warning.Visible = lbl_ErrorText.Visible = nameInvalid;

            bool rangInvalid = false;
            if (DateTime.TryParse(dateFrom.Text, out DateTime start) &&
                DateTime.TryParse(dateTo.Text, out DateTime end))
            {
                if (start > end)
                {
                    rangInvalid = true;
                }
            }
            lbl_warningDateRang.Visible = lbl_ErrorTextDateRang.Visible = rangInvalid;

            // IsDateRange mirrors the date result here and is cleared again before the command
            // runs.
            ViewModel.IsDateRange = rangInvalid;

            if (nameInvalid || rangInvalid || isFormulaInvalid)
                return;

            lbl_ErrorTextDateRang.Visible = false;
            lbl_warningDateRang.Visible = false;

            ViewModel.IsDateRange = false;
            suggestionListBox.Visible = false;

            // Awaits the command's first result; false shows the warning icon with the "Name
            // already used" label in the row where the empty-name error appears.
            bool result = await Observable.GetAwaiter(ViewModel.ValidateAndAddColumnIdCommand.Execute());

            lbl_warning.Visible = lbl_column_name_used.Visible = !result;
        }
    }
}
