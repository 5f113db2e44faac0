using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
namespace DrabeRelCode.Extensions
{
    static class upnmfi
    {
        /// <summary>
        /// Resets the tag list of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        public static T ocayik<T>(this T entry) where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            entry.woagwh.Clear();
            entry.woagwh.Add(nameof(T));
            return entry;
        }

        /// <summary>
        /// Sets the info assembly type of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="assembly">Assembly.</param>
        public static T ocayil<T>(this T entry, Assembly assembly) where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            entry.woagwh.Add(assembly.FullName);
            AssemblyProductAttribute[] productAttributes = (AssemblyProductAttribute[])assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (productAttributes.Length != 0)
            {
                upnmka info = new upnmka();
                AssemblyProductAttribute product = productAttributes[0];
                info.Name = product.Product;
                AssemblyFileVersionAttribute[] versionAttributes = (AssemblyFileVersionAttribute[])assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if ((versionAttributes != null) && versionAttributes.Length != 0)
                {
                    info.msnvii = versionAttributes[0].Version;
                }
                AssemblyDescriptionAttribute[] descriptionAttributes = (AssemblyDescriptionAttribute[])assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if ((descriptionAttributes != null) && descriptionAttributes.Length != 0)
                {
                    info.msnvil = descriptionAttributes[0].Description;
                }
                entry.woagwg = info;
            }
            return entry;
        }

        /// <summary>
        /// Adds a new service tag to this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="tag">Tag.</param>
        public static T ocayim<T>(this T entry, string tag) where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            upnmkd parsedTag = upnmkd.dnlvqp(tag);
            entry.woagwh.Add(parsedTag.sljrud);
            return entry;
        }

        /// <summary>
        /// Sets the version of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="version">Version.</param>
        public static T ocayin<T>(this T entry, string version) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((version == null))
            {
                throw new ArgumentNullException(nameof(version));
            }
            entry.woagwa = version;
            return entry;
        }

        /// <summary>
        /// Sets the product name of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="productName">Product name.</param>
        public static T ocayio<T>(this T entry, string productName = "") where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((productName == null))
            {
                throw new ArgumentNullException(nameof(productName));
            }
            entry.woagwa = upnmen.Create(productName, productName.Length + upnrho.qvqupb(29));
            return entry;
        }

        /// <summary>
        /// Sets the client name of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="clientName">Client name.</param>
        public static T ocayip<T>(this T entry, string clientName) where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((clientName == null))
            {
                throw new ArgumentNullException(nameof(clientName));
            }
            entry.woagwb = clientName;
            return entry;
        }

        /// <summary>
        /// Sets the timestamp of the event that completed this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="completedAt">Timestamp.</param>
        public static T ocayiq<T>(this T entry, DateTime? completedAt) where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            entry.woagwc = completedAt;
            return entry;
        }

        /// <summary>
        /// Sets the moment this entry was received, sent, or observed.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="observedAt">Stamp.</param>
        public static T ocayir<T>(this T entry, DateTime? observedAt) where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            entry.woagwd = observedAt;
            return entry;
        }

        /// <summary>
        /// Sets the timestamp of the event that started this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="startedAt">Stamp.</param>
        public static T ocayis<T>(this T entry, DateTime? startedAt) where T : upnmju
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            entry.woagwe = startedAt;
            return entry;
        }

        /// <summary>
        /// Sets the custom data of this entry, creating it if needed.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="name">Name.</param>
        /// <param name="value">Value. To be included
        /// on the report.</param>
        /// <param name="comment">Comment to be included
        /// on the report.</param>
        /// <param name="displayValue">Value to be shown in the event viewer.</param>
        /// <param name="rawData">Raw extra data to be included.</param>
        public static T ocayit<T>(this T entry, string name, string value = null, string comment = null, string displayValue = null, byte[] rawData = null) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((name == null))
            {
                throw new ArgumentNullException(nameof(name));
            }
            upnmjw customData = entry.woagwf;
            if (customData == null)
            {
                customData = new upnmjw();
                entry.woagwf = customData;
            }
            customData.Name = name;
            customData.ttcfee = value;
            customData.ttcfed = displayValue;
            customData.ttcfec = comment;
            customData.ttcfef = rawData;
            return entry;
        }

        /// <summary>
        /// Sets the product information of this entry, creating it if needed.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="name">Name.</param>
        /// <param name="version">Version. To be included
        /// on the report.</param>
        /// <param name="description">Description to be included
        /// on the report.</param>
        /// <param name="content">Content to be included
        /// on the report.</param>
        /// <param name="displayValue">Value to be shown in the event viewer.</param>
        public static T ocayiu<T>(this T entry, string name, string version = null, string description = null, string content = null, string displayValue = null) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((name == null))
            {
                throw new ArgumentNullException(nameof(name));
            }
            upnmka info = entry.woagwg;
            if (info == null)
            {
                info = new upnmka();
                entry.woagwg = info;
            }
            info.Name = name;
            info.msnvii = version;
            info.msnvik = content;
            info.msnvij = displayValue;
            info.msnvil = description;
            return entry;
        }

        /// <summary>
        /// Resets the information tags of this entry to the default tag.
        /// </summary>
        /// <param name="entry">Me.</param>
        public static T ocayiv<T>(this T entry) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            entry.woagwi.Clear();
            entry.woagwi.Add(nameof(upnmjn));
            return entry;
        }

        /// <summary>
        /// Removes the default information tag and adds the specified tags
        /// that are not present yet.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="tags">Tags.</param>
        public static T ocayiw<T>(this T entry, params string[] tags) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((tags == null))
            {
                throw new ArgumentNullException(nameof(tags));
            }
            entry.woagwi.Remove(nameof(upnmjn).ToString());
            var ls = entry.woagwi;
            var ltags = tags;
            var ltlen = ltags.Length;
            for (int i = 0; i < ltlen; i++)
            {
                string tag = ltags[i];
                if (ls.Contains(tag))
                {
                    continue;
                }
                ls.Add(tag);
            }
            return entry;
        }

        /// <summary>
        /// Adds a given comment to the entry's comment collection.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="text">Text.</param>
        /// <param name="userId">A user identifier.</param>
        public static T ocayix<T>(this T entry, string text, string userId) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((text == null))
            {
                throw new ArgumentNullException(nameof(text));
            }
            upnmjp comment = entry.woagwk.FirstOrDefault(lmda => lmda.Name == text);
            if (comment != null)
            {
                throw new InvalidOperationException(nameof(T));
            }
            comment = new upnmjp(text, userId);
            entry.woagwk.Add(comment);
            return entry;
        }

        /// <summary>
        /// Adds all given comments to the entry's comment collection.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="comments">Comments.</param>
        public static T ocayiy<T>(this T entry, IDictionary<string, string> comments) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((comments == null))
            {
                throw new ArgumentNullException(nameof(comments));
            }
            foreach (var pair in comments)
            {
                var current = pair;
                if (entry.woagwk.FirstOrDefault(lmda => lmda.Name == current.Key) != null)
                {
                    throw new InvalidOperationException(nameof(T));
                }
                entry.woagwk.Add(new upnmjp(current.Key, current.Value));
            }
            return entry;
        }

        /// <summary>
        /// Adds the specified comments to the entry's comment collection.
        /// Throws if a comment with the same name was already added.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="comments">Comments.</param>
        public static T ocayiz<T>(this T entry, params upnmjp[] comments) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((comments == null))
            {
                throw new ArgumentNullException(nameof(comments));
            }
            foreach (var lcmntz in comments)
            {
                var current = lcmntz;
                if (entry.woagwk.FirstOrDefault(lmda => lmda.Name == current.Name) != null)
                {
                    throw new InvalidOperationException(nameof(T));
                }
                entry.woagwk.Add(current);
            }
            return entry;
        }

        /// <summary>
        /// Adds a exception to this trace information.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="name">Message.</param>
        /// <param name="details">Other information for the exception.</param>
        /// <param name="data">Exception data.</param>
        /// <param name="timestamp">Timestamp.</param>
        /// <param name="rawData">Raw extra data for the exception.</param>
        public static T ocayja<T>(this T entry, string name, string details, byte[] data, DateTime? timestamp = null, byte[] rawData = null) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((name == null))
            {
                throw new ArgumentNullException(nameof(name));
            }
            upnmjo exception = entry.woagwj.FirstOrDefault(lmda => lmda.Name == name);
            if (exception != null)
            {
                throw new InvalidOperationException(nameof(T));
            }
            exception = new upnmjo(name);
            exception.xdxcwn = details;
            exception.xdxcwo = data;
            entry.woagwj.Add(exception);
            exception.xdxcwl = upnmen.Create(nameof(upnmjo), upnrho.qvqupb(29));
            exception.xdxcwm = timestamp;
            exception.xdxcwp = rawData;
            return entry;
        }

        /// <summary>
        /// Adds a given exception to the entry's exception collection.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="exception">Exception.</param>
        public static T ocayjb<T>(this T entry, upnmjo exception) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((exception == null))
            {
                throw new ArgumentNullException(nameof(exception));
            }
            if (entry.woagwj.FirstOrDefault(lmda => lmda.Name == exception.Name) != null)
            {
                throw new InvalidOperationException(nameof(T));
            }
            entry.woagwj.Add(exception);
            return entry;
        }

        /// <summary>
        /// Adds all given exceptions to the entry's exception collection.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="exceptions">Exceptions.</param>
        public static T ocayjc<T>(this T entry, params upnmjo[] exceptions) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((exceptions == null))
            {
                throw new ArgumentNullException(nameof(exceptions));
            }
            foreach (var excpt in exceptions)
            {
                var current = excpt;
                if (entry.woagwj.FirstOrDefault(lmda => lmda.Name == current.Name) != null)
                {
                    throw new InvalidOperationException(nameof(T));
                }
                entry.woagwj.Add(current);
            }
            return entry;
        }

        /// <summary>
        /// Adds the specified inner trace(s) to this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="innerTraces">Inner trace(s).</param>
        public static T ocayjd<T>(this T entry, params upnmhj[] innerTraces) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((innerTraces == null))
            {
                throw new ArgumentNullException(nameof(innerTraces));
            }
            foreach (var trc in innerTraces)
            {
                var current = trc;
                if (entry.woagwl.FirstOrDefault(lmda => lmda.Name == current.Name) != null)
                {
                    throw new ArgumentException(nameof(T));
                }
                entry.woagwl.Add(current);
            }
            return entry;
        }

        /// <summary>
        /// Sets the execution time of the associated request.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="time">Time.</param>
        /// <param name="timeOfDay">Opt. Time of day.</param>
        /// <param name="timestamp">Opt. Timestamp.</param>
        public static T ocayje<T>(this T entry, string time, string timeOfDay = "", DateTime? timestamp = null) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((time == null))
            {
                throw new ArgumentNullException(nameof(time));
            }
            var rqst = entry.GetOrAddTrace<upnmhl>();
            rqst.hslpba = time;
            rqst.hslpaz = timeOfDay;
            rqst.xdxcwm = timestamp;
            return entry;
        }

        /// <summary>
        /// Adds a HTTP status code to this info.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="statusCode">Status code.</param>
        public static T ocayjf<T>(this T entry, int? statusCode) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((statusCode != null) && (statusCode < 0))
            {
                throw new ArgumentOutOfRangeException(nameof(statusCode));
            }
            if (statusCode != null)
            {
                entry.GetOrAddTrace<upnmho>().vqhdip = statusCode;
            }
            return entry;
        }

        /// <summary>
        /// Sets the total time taken by the transaction.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="totalTime">Time taken.</param>
        public static T ocayjg<T>(this T entry, TimeSpan? totalTime) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if (totalTime != null)
            {
                entry.GetOrAddTrace<upnmho>().vqhdit = totalTime;
            }
            return entry;
        }

        /// <summary>
        /// Sets the elapsed time taken to execute the operation.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="milliseconds">Milliseconds.</param>
        public static T ocayjh<T>(this T entry, int? milliseconds) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((milliseconds != null) && (milliseconds < 1))
            {
                throw new ArgumentOutOfRangeException(nameof(milliseconds));
            }
            if (milliseconds != null)
            {
                entry.GetOrAddTrace<upnmho>().vqhdiq = milliseconds;
            }
            return entry;
        }

        /// <summary>
        /// Sets the number of bytes read by the associated I/O operation.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="bytes">Bytes.</param>
        public static T ocayji<T>(this T entry, int? bytes) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((bytes != null) && (bytes < 1))
            {
                throw new ArgumentOutOfRangeException(nameof(bytes));
            }
            if (bytes != null)
            {
                entry.GetOrAddTrace<upnmho>().vqhdir = bytes;
            }
            return entry;
        }

        /// <summary>
        /// Sets the worker/application hostname of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="hostName">Hostname.</param>
        public static T ocayjj<T>(this T entry, string hostName) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((hostName == null))
            {
                throw new ArgumentNullException(nameof(hostName));
            }
            entry.GetOrAddTrace<upnmhn>().qlmdak = hostName;
            return entry;
        }

        /// <summary>
        /// Sets the username of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="userName">Username.</param>
        public static T ocayjk<T>(this T entry, string userName) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((userName == null))
            {
                throw new ArgumentNullException(nameof(userName));
            }
            entry.GetOrAddTrace<upnmhp>().cesnuf = userName;
            return entry;
        }

        /// <summary>
        /// Flags this entry as the top-level user of the worker/application (e.g. the UI user).
        /// </summary>
        /// <param name="entry">Me.</param>
        public static T ocayjl<T>(this T entry) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            entry.GetOrAddTrace<upnmhp>().cesnuh = true;
            return entry;
        }

        /// <summary>
        /// Adds other users who might be related to this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="relatedUsers">Other/related users.</param>
        public static T ocayjm<T>(this T entry, params string[] relatedUsers) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((relatedUsers == null))
            {
                throw new ArgumentNullException(nameof(relatedUsers));
            }
            upnmhp user = entry.GetOrAddTrace<upnmhp>();
            if (relatedUsers.Length != 0)
            {
                user.cesnug = string.Join("; ", relatedUsers);
            }
            return entry;
        }

        /// <summary>
        /// Copies all information of the given entry into this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="source">Entry to copy from.</param>
        public static T ocayjn<T>(this T entry, T source) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((source == null))
            {
                throw new ArgumentNullException(nameof(source));
            }
            entry.woagwa = source.woagwa;
            entry.woagwc = source.woagwc;
            entry.woagwd = source.woagwd;
            entry.woagwb = source.woagwb;
            if (source.woagwf == null)
            {
                entry.woagwf = null;
            }
            else
            {
                entry.woagwf = new upnmjw(source.woagwf);
            }
            var info = entry.woagwh;
            info.Clear();
            foreach (string tag in source.woagwh)
            {
                info.Add(tag);
            }
            if (source.woagwg == null)
            {
                entry.woagwg = null;
            }
            else
            {
                entry.woagwg = new upnmka(source.woagwg);
            }
            entry.woagwk.Clear();
            foreach (upnmjp comment in source.woagwk)
            {
                entry.woagwk.Add(new upnmjp(comment));
            }
            entry.woagwj.Clear();
            foreach (upnmjo exception in source.woagwj)
            {
                entry.woagwj.Add(new upnmjo(exception));
            }
            entry.woagwl.Clear();
            foreach (upnmhj trace in source.woagwl)
            {
                entry.woagwl.Add(upnmic.dxsmuz<upnmhj>(trace));
            }
            return entry;
        }

        /// <summary>
        /// Sets a comment to the message body.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="text">Text.</param>
        /// <param name="userId">Optional. A
        /// user identifier.</param>
        public static T ocayjo<T>(this T entry, string text, string userId = null) where T : upnmju
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            upnmhm body = entry.GetOrAddTrace<upnmhm>();
            body.kwwyhn = text;
            body.kwwyho = userId;
            return entry;
        }

        /// <summary>
        /// Exports the entry (message body) to text.
        /// Throws if the entry does not support text export.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="extraText">Opt. Extra text.</param>
        public static string ocayjp(this upnmer entry, string extraText = "")
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if (typeof(upnmez).IsAssignableFrom(entry.GetType()))
            {
                return ((upnmez)entry).vacave(extraText);
            }
            else
            {
                throw new ArgumentException(nameof(entry), nameof(entry));
            }
        }

        /// <summary>
        /// Sets the active data and resets any related data.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="activeData">Data.</param>
        public static upnmer ocayjq(this upnmju entry, upnmfe activeData)
        {
            if ((object)entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }
            var data = entry.ocayju();
            data.wbxguu = activeData;
            data.vacavc();
            return data;
        }

        /// <summary>
        /// Parses the given content with the given identifier
        /// and sets it as the active data.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="content">Data.</param>
        /// <param name="identifier">Identifier.</param>
        public static upnmer ocayjr(this upnmju entry, string content, string identifier)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((content == null))
            {
                throw new ArgumentNullException(nameof(content));
            }
            if (content.Length == 0)
            {
                throw new ArgumentException(nameof(content));
            }
            if ((identifier == null))
            {
                throw new ArgumentNullException(nameof(identifier));
            }
            if (identifier.Length == 0)
            {
                throw new ArgumentException(nameof(identifier));
            }
            upnmea data = upnmea.wdjmjc(content, identifier);
            return ocayjq(entry, data);
        }

        /// <summary>
        /// Sets the active data and validates it.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="activeData">Data.</param>
        public static upnmer ocayjs(this upnmju entry, upnmfe activeData)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            upnmer data = entry.ocayju();
            data.wbxguu = activeData;
            if (!data.vacavd())
            {
                throw new ArgumentException(nameof(activeData));
            }
            return data;
        }

        /// <summary>
        /// Parses the given content and sets it as the active data.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="content">Data.</param>
        public static upnmer ocayjt(this upnmju entry, string content)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((content == null))
            {
                throw new ArgumentNullException(nameof(content));
            }
            if (content.Length == 0)
            {
                throw new ArgumentException(nameof(content));
            }
            upnmea parsed = upnmea.wdjmjc(content, null);
            return entry.ocayjs(parsed);
        }

        /// <summary>
        /// Dynamically creates a data entry bound to the type of this entry
        /// and loads this entry into it.
        /// </summary>
        /// <param name="entry">Me.</param>
        public static upnmer ocayju(this upnmju entry)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            Type eqtype = typeof(upnmeq<>);
            eqtype = eqtype.MakeGenericType(entry.GetType());
            object factory = upnmfk.syjbbm.oodgbr(eqtype);
            if (factory == null)
            {
                throw new InvalidOperationException(nameof(factory));
            }
            Type interfaceType = factory.GetType().GetInterfaceMap(typeof(upnmep)).InterfaceType;
            if (interfaceType == null)
            {
                throw new InvalidOperationException(nameof(interfaceType));
            }
            MethodInfo createMethod = interfaceType.GetMethods().FirstOrDefault();
            if (createMethod == null)
            {
                throw new InvalidOperationException(nameof(createMethod));
            }
            upnmer data = (upnmer)createMethod.Invoke(factory, null);
            if (data != null)
            {
                data.vacauz(entry);
            }
            return data;
        }

        /// <summary>
        /// Loads the given entry into this data entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="source">Entry.</param>
        public static T ocayjv<T>(this T entry, upnmju source) where T : upnmer
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((source == null))
            {
                throw new ArgumentNullException(nameof(source));
            }
            entry.vacauz(source);
            return entry;
        }

        /// <summary>
        /// Applies the given entry to this data entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="source">Entry.</param>
        public static T ocayjw<T>(this T entry, upnmju source) where T : upnmer
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((source == null))
            {
                throw new ArgumentNullException(nameof(source));
            }
            entry.vacava(source);
            return entry;
        }

        /// <summary>
        /// Sets the active data and resets any related data.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="activeData">Data.</param>
        public static upnmer ocayjx(this upnmer entry, upnmfe activeData)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((activeData == null))
            {
                throw new ArgumentNullException(nameof(activeData));
            }
            entry.wbxguu = activeData;
            entry.vacavc();
            return entry;
        }

        /// <summary>
        /// Parses the given content with the given identifier,
        /// sets it as the active data and resets any related data.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="content">Data.</param>
        /// <param name="identifier">Identifier.</param>
        public static upnmer ocayjy(this upnmer entry, string content, string identifier)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((content == null))
            {
                throw new ArgumentNullException(nameof(content));
            }
            if (content.Length == 0)
            {
                throw new ArgumentException(nameof(content));
            }
            if ((identifier == null))
            {
                throw new ArgumentNullException(nameof(identifier));
            }
            if (identifier.Length == 0)
            {
                throw new ArgumentException(nameof(identifier));
            }
            entry.wbxguu = upnmea.wdjmjc(content, identifier);
            entry.vacavc();
            return entry;
        }

        /// <summary>
        /// Validates the active data of this entry.
        /// </summary>
        /// <param name="entry">Me.</param>
        public static upnmer ocayjz(this upnmer entry)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            upnmfe data = entry.wbxguu;
            if (data == null)
            {
                throw new ArgumentException(nameof(entry.wbxguu));
            }
            if (!entry.vacavd())
            {
                throw new ArgumentException(nameof(entry.wbxguu));
            }
            return entry;
        }

        /// <summary>
        /// Loads this entry from a file.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="path">File.</param>
        public static upnmer ocayka(this upnmer entry, string path)
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((path == null))
            {
                throw new ArgumentNullException(nameof(path));
            }
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                entry.vacaux(file);
            }
            return entry;
        }

        /// <summary>
        /// Saves this entry to a file.
        /// </summary>
        /// <param name="entry">Me.</param>
        /// <param name="path">File.</param>
        public static T ocaykb<T>(this T entry, string path) where T : upnmer
        {
            if ((entry == null))
            {
                throw new ArgumentNullException(nameof(entry));
            }
            if ((path == null))
            {
                throw new ArgumentNullException(nameof(path));
            }
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                entry.vacauy(file);
            }
            return entry;
        }

        static TRequest GetOrAddTrace<TRequest>(this upnmju entry) where TRequest : upnmhj, new()
        {
            TRequest parent = entry.woagwl.OfType<TRequest>().FirstOrDefault();
            if (parent == null)
            {
                parent = new TRequest();
                parent.xdxcwl = upnmen.Create(nameof(TRequest), upnrho.qvqupb(29));
                entry.woagwl.Add(parent);
            }
            return parent;
        }
    }
}
