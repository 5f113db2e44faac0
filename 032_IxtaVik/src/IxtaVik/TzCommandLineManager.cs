#region usings

using System;
using System.Collections.Generic;
#if (System_Windows)
using System.Windows.Forms;
#endif

#endregion

namespace IxtaVik {
    public class TzCommandLineManager {
        public const string commandParamMask = "-[arg]";
        public const string commandArgString = "[arg]";

        public static Enum[] GetCommandEnum(Type availableEnum) {
            return GetCommandEnum(availableEnum, Environment.GetCommandLineArgs());
        }

        public static Enum[] GetCommandEnum(Type availableEnum, string[] strings) {
            var l = new List<Enum>();
            foreach (string s in strings) {
                Enum em = FindEnumAttribute(availableEnum, s);

                if (em != null) {
                    l.Add(em);
                }
            }

            return l.ToArray();
        }

        public static bool IsCommandEnumPresent(Enum availableEnum) {
            string[] commandArgs = Environment.GetCommandLineArgs();
            var l = new List<Enum>();
            foreach (string s in commandArgs) {
                Enum em = FindEnumAttribute(availableEnum.GetType(), s);

                if (em != null) {
                    if (em.Equals(availableEnum)) {
                        return true;
                    }
                }
            }

            return false;
        }

        public static Enum GetAnyCommandEnum(Type availableEnum) {
            Enum[] enums = GetCommandEnum(availableEnum, Environment.GetCommandLineArgs());
            if (enums.Length == 0) {
                return null;
            }

            return enums[0];
        }

        private static Enum FindEnumAttribute(Type availableEnum, string param) {
            foreach (Enum outer in Enum.GetValues(availableEnum)) {
                foreach (string arg in GetEnumArg(outer)) {
                    if (commandParamMask.Replace(commandArgString, arg.Trim()) == param.Trim()) {
                        return outer;
                    }
                }
            }

            return null;
        }

        public static string[] GetEnumArg(Enum enumField) {
            var at = GetAttribute(enumField, typeof(TzCommandLineAttribute)) as TzCommandLineAttribute;

            if (at != null) {
                return at.CommandArgs;
            }

            return new string[]{};
        }

        public static string GetArgValue(Enum currEnum) {
            string[] args = Environment.GetCommandLineArgs();
            foreach (string enumArg in GetEnumArg(currEnum)) {
                foreach (string arg in args) {
                    string paramStart = "-" + enumArg + "=";
                    if (arg.StartsWith(paramStart)) {
                        return arg.Replace(paramStart, "");
                    }
                }
            }

            return null;
        }

        private static Attribute GetAttribute(Enum enumField, Type attributType) {
            System.Reflection.MemberInfo member = enumField.GetType().GetField(enumField.ToString());

            if (Attribute.IsDefined(member, attributType)) {
                return Attribute.GetCustomAttribute(member, attributType);
            }
            return null;
        }
    }
}
