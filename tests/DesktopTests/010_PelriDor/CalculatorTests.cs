using System.Windows.Forms;
using IxtaVik;

/// <summary>The calculator form of 010 (under Xvfb on Linux), worked through its buttons.</summary>
public class CalculatorTests
{
    [Fact]
    public void SecondOperandStartedWithTheSeparatorAddsToTheFirst()
    {
        using (var calculator = new TzCalculatorForm())
        {
            calculator.Show();
            foreach (string button in new[] { "btn_number_5", "btn_operation_plus", "btn_number_dot", "btn_number_5", "btn_equal" })
                ((Button)calculator.Controls.Find(button, true).Single()).PerformClick();

            Assert.Equal(5.5m, calculator.Value);
        }
    }
}
