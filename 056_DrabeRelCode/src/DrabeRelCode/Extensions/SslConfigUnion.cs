using System;

#pragma warning disable 0219

namespace DrabeRelCode.Extensions
{
    internal sealed class SslConfigUnion : SslPropertyBase
    {
        string executeParameters;
        string commandsString;
        bool? httpAdd;

        public SslConfigUnion()
        {
            init();
        }

        public SslConfigUnion(ArgumentCollection commandCollection) : base(commandCollection)
        {
            init();
        }

        string parseCommands(string commandsString)
        {
            return commandsString.Replace(@"""@", @"""");
        }

        void init()
        {
            Arguments.createArgument("configUnion", "union");
            Arguments.createArgument("configPosition", "@");
        }

        internal override void Set(SslPropertyBuilder runnerInstance)
        {
            string commands = parseCommands(commandsString);

            this.Arguments.Argument("command", commands);
            this.Arguments.Argument("executeParameters", executeParameters);

            if (httpAdd.HasValue)
            {
                this.Arguments.Argument("httpAdd", httpAdd.Value);
            }

            base.Set(runnerInstance);
        }

        public static SslConfigUnion with(string commandsString, string executeParameters, bool? httpAdd = null)
        {
            return new SslConfigUnion()
            {
                commandsString = commandsString,
                executeParameters = executeParameters,
                httpAdd = httpAdd
            };
        }

        #region Configurations
        internal class removeCommands : MasterRunnerConfig
        {
            [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.linux | CmdStartingFrom.osx | CmdStartingFrom.unix | CmdStartingFrom.cmd)]
            public const string CFalse = @"/D";

            [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.linux | CmdStartingFrom.unix | CmdStartingFrom.cmd)]
            public const string Force = @"/F";

            [DivisionFrom("1.2", CmdStartingFrom.windows | CmdStartingFrom.linux | CmdStartingFrom.both)]
            public const string NewWindow = @"/NewWindow";
        }
        #endregion
    }
}
