/*
 * Turns an input validation failure on an incoming DataSet into the matching TzCommandError and
 * logs the details through TzServer.LogMessage. Each method logs when withLogging is true or when
 * debug mode is on. A message that is logged only because of debug mode gets the prefix
 * [OPTIONAL]. The returned code does not depend on whether anything was logged.
 */
using System;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    public static class ErrorHelper
    {
        /// <summary>
        /// Returns InvalidDataSetTableName; name is the table name the input was expected to
        /// contain.
        /// </summary>
        public static TzCommandError InvalidInputTableName(String name, Boolean withLogging = true)
        {
            if (withLogging || TzTypesSettings.isDebugMode)
            {
                TzServer.LogMessage(String.Format("{0}Invalid input table name. Expected name:{1}",
                    withLogging ? String.Empty : "[OPTIONAL] ",
                    name), 0
                );
            }

            return TzCommandError.InvalidDataSetTableName;
        }

        /// <summary>
        /// The message shows the expected count next to dt.Rows.Count, so dt must not be null
        /// whenever a message is written.
        /// </summary>
        public static TzCommandError InvalidInputRowsCount(DataTable dt, Int32 expectedRowsCount, Boolean withLogging = true)
        {
            if (withLogging || TzTypesSettings.isDebugMode)
            {
                TzServer.LogMessage(String.Format("{0}Invalid input rows count. Table name:{1}, exptected rows count {2}, actual rows count {3}",
                    withLogging ? String.Empty : "[OPTIONAL] ",
                    dt.TableName,
                    expectedRowsCount,
                    dt.Rows.Count), 0
                );
            }

            return TzCommandError.InvalidDataSetRecordCount;
        }

        /// <summary>
        /// Reports a field name that dt was expected to have.
        /// </summary>
        public static TzCommandError InvalidInputFieldName(DataTable dt, string fieldName, Boolean withLogging = true)
        {
            if (withLogging || TzTypesSettings.isDebugMode)
            {
                TzServer.LogMessage(String.Format("{0}Invalid input field name. Table name:{1}, exptected field {2}",
                    withLogging ? String.Empty : "[OPTIONAL] ",
                    dt.TableName,
                    fieldName), 0
                );
            }

            return TzCommandError.InvalidDataSetFieldName;
        }

        /// <summary>
        /// fieldType is written by its full name, for example System.DateTime for typeof(DateTime).
        /// </summary>
        public static TzCommandError InvalidInputFieldType(DataTable dt, string fieldName, Type fieldType, Boolean withLogging = true)
        {
            if (withLogging || TzTypesSettings.isDebugMode)
            {
                TzServer.LogMessage(String.Format("{0}Invalid input field type. Table name:{1}, field name {2},  expected type {3}",
                    withLogging ? String.Empty : "[OPTIONAL] ",
                    dt.TableName,
                    fieldName,
                    fieldType.FullName), 0
                );
            }

            return TzCommandError.InvalidDataSetFieldType;
        }

        /// <summary>
        /// The caller supplies both value and actualLength, and the range is shown as minLength -
        /// maxLength, e.g. "expected length 1 - 35, actual 40". The method only reports these
        /// values and does not compare them.
        /// </summary>
        public static TzCommandError InvalidInputFieldLength(DataTable dt, String value, string fieldName, Int32 minLength, Int32 maxLength, Int32 actualLength, Boolean withLogging = true)
        {
            if (withLogging || TzTypesSettings.isDebugMode)
            {
                TzServer.LogMessage(String.Format("{0}Invalid input field length. Table name:{1}, field name {2}, value: {3}, expected length {4} - {5}, actual {6}",
                    withLogging ? String.Empty : "[OPTIONAL] ",
                    dt.TableName,
                    fieldName,
                    value,
                    minLength,
                    maxLength,
                    actualLength), 0
                );
            }

            return TzCommandError.InvalidDataSetFieldLength;
        }
    }
}
