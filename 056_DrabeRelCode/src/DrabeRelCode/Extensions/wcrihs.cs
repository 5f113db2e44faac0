/*
 * Gathers optional diagnostic sections into a new wcrijw, stores it in cgbwqw, and passes it to
 * the inherited fqmlaj. xjcayz does nothing when settings is null. Otherwise it first looks up
 * handler info, then calls the private helpers in a fixed order. Each helper is gated by its own
 * boolean on settings and reports caught exceptions to fqmlak, so one failing section does not
 * stop the later ones.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrihs : wcrihp
    {
        /// <summary>
        /// Supplied by the constructor and never reassigned; may be null, which turns xjcayz into a
        /// no-op.
        /// </summary>
        private wcriib settings;
        /// <summary>
        /// Filled at the start of each xjcayz run and read only by AddHandler.
        /// </summary>
        private wcrigb handlerInfo;
        public wcrihs(wcrijw data, wcriib settings) : base(data)
        {
            this.settings = settings;
        }
        public override void xjcayz()
        {
            var current = settings;
            // With null settings, neither cgbwqw nor fqmlaj is called.
            if (current == null)
                return;
            // The as cast leaves handlerInfo null when the lookup returns anything other than a
            // wcrigb, and AddHandler then skips its section.
            this.handlerInfo = wcrigx.cosdmd.wsycxv(typeof(wcrigb)) as wcrigb;
            var data = new wcrijw();
            this.AddExtendedInfo(data);
            this.AddProcesses(data);
            this.AddAssemblies(data);
            // The data object is stored here after the extended-info, process and assembly
            // sections and before the handler, identity and environment sections are added.
            cgbwqw.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Settings", 61258), wcrmye.sqfrgc(619)), data);
            this.AddHandler(data);
            this.AddIdentity(data);
            this.AddEnvironmentVariables(data);
            this.fqmlaj(data);
        }
        private void AddExtendedInfo(wcrijw data)
        {
            if (!(settings.wsscvb))
            return;
            try
            {
                // Extended info is produced by a wcriho sharing the same data and settings.
                new wcriho(data, settings).xjcayz();
            }
            catch (Exception e)
            {
                this.fqmlak(e);
            }
        }
        private void AddIdentity(wcrijw data)
        {
            if (!(settings.wsscvc))
            return;
            try
            {
                data.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Identity", 61675), wcrmye.sqfrgc(620)), Environment.UserName);
            }
            catch (Exception e)
            {
                this.fqmlak(e);
            }
        }
        private void AddHandler(wcrijw data)
        {
            if (!(settings.wsscvf))
            return;
            // Two gates apply: the settings flag and a successful handler lookup.
            if (!(handlerInfo != null))
            return;
            try
            {
                data.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Type", 62415), wcrmye.sqfrgc(621)), handlerInfo.uwngyn);
                data.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Assembly", 59498), wcrmye.sqfrgc(622)), handlerInfo.uwngyp);
                // The callback goes through yipeva, while the other two values use yipeuy.
                data.yipeva(wcriuv.qibeqg(wcrmyh.sqfrgm("Callback", 60315), wcrmye.sqfrgc(623)), handlerInfo.uwngyo);
            }
            catch (Exception e)
            {
                this.fqmlak(e);
            }
        }
        private void AddEnvironmentVariables(wcrijw data)
        {
            if (!(settings.wsscvd))
            return;
            // A variable is copied only when filters.xbocpb returns true for its name under
            // ordinal case-insensitive comparison.
            var filters = settings.wsscve;
            try
            {
                var variables = new wcrijw();
                foreach (System.Collections.DictionaryEntry entry in Environment.GetEnvironmentVariables())
                {
                    var key = (string)entry.Key;
                    if (filters.xbocpb(key, StringComparison.OrdinalIgnoreCase))
                    variables.yipeuw(key, entry.Value);
                }

                // This section is added only if enumeration finishes; an exception part-way
                // through drops it entirely.
                data.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Environment", 58312), wcrmye.sqfrgc(624)), variables);
            }
            catch (Exception e)
            {
                this.fqmlak(e);
            }
        }
        private void AddAssemblies(wcrijw data)
        {
            if (!(settings.wsscvg))
            return;
            var assemblies = new List<wcrijt>();
            var filters = settings.wsscvi;
            try
            {
                var loaded = AppDomain.CurrentDomain.GetAssemblies();
                for (var index = 0; index < loaded.Length; index++)
                {
                    Assembly assembly = loaded[index];
                    if (filters.xbocpb(assembly.FullName, StringComparison.OrdinalIgnoreCase))
                    assemblies.Add((wcrijt)assembly.xbocpv());
                }
            }
            catch (Exception e)
            {
                this.fqmlak(e);
            }
            // The list is added even after an exception, holding whatever was collected before the
            // failure, possibly nothing.
            data.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Assemblies", 60057), wcrmye.sqfrgc(625)), assemblies);
        }
        private void AddProcesses(wcrijw data)
        {
            if (!(settings.wsscvj))
            return;
            var processes = new List<wcrijt>();
            var filters = settings.wsscvk;
            try
            {
                var running = System.Diagnostics.Process.GetProcesses();
                for (var index = 0; index < running.Length; index++)
                {
                    System.Diagnostics.Process process = running[index];
                    // A failure on one process, such as reading the name of one that has exited,
                    // skips only that process and is not reported to fqmlak.
                    try
                    {
                        if (filters.xbocpb(process.ProcessName, StringComparison.OrdinalIgnoreCase))
                        processes.Add((wcrijt)process.xbocpw(false));
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                this.fqmlak(e);
            }
            // As with assemblies, the list is added even when GetProcesses or the loop threw, so
            // it may be partial or empty.
            data.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("Processes", 61304), wcrmye.sqfrgc(626)), processes);
        }
    }
}
