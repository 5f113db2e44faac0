/*
 * Expression evaluation contracts: operators combine two operands into one, operands may offer
 * arithmetic taking the right-hand side, and macro objects list their variables.
 */
namespace IxtaVik
{
    public interface IOperator
    {
        IOperand Eval(IOperand lhs, IOperand rhs);
    }

    public interface IMacrosObject
    {
        System.Collections.Generic.List<object> GetMacrosVariables();
    }

    public interface IArithmeticOperations
    {
        IOperand Plus(IOperand rhs);
        IOperand Minus(IOperand rhs);
        IOperand Multiply(IOperand rhs);
        IOperand Divide(IOperand rhs);

        IOperand Modulo(IOperand rhs);
    }
}
