/*
 * Transform passes each given node to that node's ApplySecondary, using the NodeArgument held
 * since construction, and returns that call's result.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class SecondaryNodeTransform : INodeTransform
    {
        protected readonly NodeArgument argument;

        public SecondaryNodeTransform(NodeArgument argument)
        {
            this.argument = argument;
        }

        public Node Transform(Node node)
        {
            return node.ApplySecondary(argument);
        }
    }
}
