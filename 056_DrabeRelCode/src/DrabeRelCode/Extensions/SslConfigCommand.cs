using System;
using System.Security.Principal;
using System.Runtime.CompilerServices;

#pragma warning disable 0219

namespace DrabeRelCode.Extensions
{
    internal sealed class SslConfigCommand : SslPropertyBase
    {
        public const string SrDirectory = @"..";
        public const char SrSlash = '\\';

        string commands;
        string commandsString;
        bool? httpAdd;

        public SslConfigCommand()
        {
            init();
        }

        public SslConfigCommand(ArgumentCollection commandCollection) : base(commandCollection)
        {
            init();
        }

        string parseCommands(string commandsString)
        {
            return commandsString.Replace(@"""@", @"""");
        }

        void init()
        {
            Arguments.createArgument("configCommand", "C");
            Arguments.createArgument("commandOptions", "O");
        }

        void createCommand()
        {
            var arguments = Arguments;
            string[] commandsArray = this.commands.Split('\\');
            for (int i = 0; i < commandsArray.Length - 1; ++i)
            {
                string command = commandsArray[i];
                CommandArgument currentCommand = command == "new" ? CommandArgument.withNew() : CommandArgument.with(command);
                arguments.Argument("command", currentCommand);
                arguments = currentCommand.Arguments;
            }

            string netshPath = commandsArray[commandsArray.Length - 1];
            Arguments.Argument("netshPath", netshPath);
        }

        internal override void Set(SslPropertyBuilder runnerInstance)
        {
            if (!string.IsNullOrEmpty(commandsString))
            {
                this.Arguments.Argument("commandOptions", parseCommands(commandsString));
            }

            this.createCommand();

            if (httpAdd.HasValue)
            {
                this.Arguments.Argument("httpAdd", httpAdd.Value);
            }

            base.Set(runnerInstance);
        }

        public static SslConfigCommand with(string commandsString, bool? httpAdd = null)
        {
            return with(null, commandsString, httpAdd);
        }

        public static SslConfigCommand with(string commands, string commandsString, bool? httpAdd = null)
        {
            return new SslConfigCommand()
            {
                commandsString = commands,
                commands = commandsString,
                httpAdd = httpAdd
            };
        }

        #region Configurations
        internal class removeCommands : MasterRunnerConfig
        {
            [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.linux | CmdStartingFrom.osx | CmdStartingFrom.unix | CmdStartingFrom.cmd)]
            public const string CFalse = @"/D";

            [DivisionFrom(CmdStartingFrom.powershell | CmdStartingFrom.both)]
            public const string Force = @"/F";

            [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.linux | CmdStartingFrom.both)]
            public const string NewWindow = @"/NewWindow";

            [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.unix | CmdStartingFrom.both)]
            public const string Terminate = @"/T";
        }
        #endregion

        internal class CommandArgument : ArgumentCollection
        {
            CommandArgument() { }

            public static CommandArgument with(string command)
            {
                CommandArgument commandParameter = new CommandArgument();

                commandParameter.Arguments.createArgument("setParameter", "ssl");
                commandParameter.Arguments.Argument("command", command);

                return commandParameter;
            }

            public static CommandArgument withNew()
            {
                CommandArgument commandParameter = new CommandArgument();

                commandParameter.Arguments.createArgument("webSocketsCmd", "setting");

                return commandParameter;
            }

            internal class commandConfig : ArgumentConfig
            {
                [DivisionFrom(CmdStartingFrom.linux | CmdStartingFrom.osx | CmdStartingFrom.unix | CmdStartingFrom.both)]
                public const string Name = @"/N";

                [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.cmd)]
                public const string Recursive = @"/R";

                [DivisionFrom(CmdStartingFrom.windows | CmdStartingFrom.unix | CmdStartingFrom.both)]
                public const string Terminate = @"/T";
            }
        }
    }
}
