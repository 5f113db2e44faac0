namespace DrabeRelCode.Extensions
{
    internal sealed class SslConfigParams : SslPropertyBase
    {
        string executeParameters;

        public SslConfigParams()
        {
            init();
        }

        public SslConfigParams(ArgumentCollection commandCollection) : base(commandCollection)
        {
            init();
        }

        void init()
        {
            Arguments.createArgument("configParams", "ConfigParams");
            Arguments.createArgument("executeParameters", "P");
        }

        internal override void Set(SslPropertyBuilder runnerInstance)
        {
            Arguments.Argument("executeParameters", executeParameters);

            base.Set(runnerInstance);
        }

        public static SslConfigParams with(string executeParameters)
        {
            return new SslConfigParams
            {
                executeParameters = executeParameters
            };
        }

        #region Configurations
        internal class removeCommands : MasterRunnerConfig
        {
            [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.linux | CmdStartingFrom.osx | CmdStartingFrom.unix | CmdStartingFrom.cmd)]
            public const string CFalse = @"/D";
        }
        #endregion
    }
}
