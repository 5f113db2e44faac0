/*
 * Transform passes each given node to that node's ApplyPrimary, using the NodeArgument held since
 * construction, and returns that call's result.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class PrimaryNodeTransform : INodeTransform
    {
        protected readonly NodeArgument argument;

        public PrimaryNodeTransform(NodeArgument argument)
        {
            this.argument = argument;
        }

        public Node Transform(Node node)
        {
            return node.ApplyPrimary(argument);
        }
    }
}
