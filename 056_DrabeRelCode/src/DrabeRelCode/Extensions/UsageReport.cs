/*
 * Builds a usage report as a nested upnmij object and exposes its text through ujjqeh. uavksd must
 * run first. It writes the section data into fresh content, wraps that content as a payload and
 * passes the payload through the encryptor's transform when one exists. It then places the payload
 * inside a four-entry envelope, which becomes the new content. ujjqeh caches the text until uavksd
 * runs again.
 */
using System;

namespace DrabeRelCode.Extensions
{
  internal sealed class UsageReport
    : upnmhb
    {
        private ReportOptions options;

        private upnmhe encryptor;

        private upnmij content;

        private string cachedText;

        public override string ujjqeh
        {
            get
            {
                // Before the first uavksd call content is null, so reading this throws. After that
                // call the text is built once and reused.
                if (null == cachedText)
                    cachedText = content.ToString();

                return cachedText;
            }
        }

        internal upnmij Content
        {
            get
            {
                return content;
            }
        }

        public UsageReport(ReportOptions options)
            : base(upnmti.vjwmtr(upnrhr.qvqupl("", 60096), upnrho.qvqupb(961)))
        {
            if (null == options)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62016), upnrho.qvqupb(962)));

            this.options = options;

            if (!string.IsNullOrEmpty(options.EncryptionKey))
                encryptor = new upnmhg(options.EncryptionKey);
        }

        public override void uavksd()
        {
            content = new upnmij();
            // Clearing the cache stops ujjqeh from returning text from the previous build.
            cachedText = null;
            content.jqalab = options.Formatted;

            // Sections are written in this order. Each writer swallows its own exceptions, so a
            // failing section is left out while the rest still appear.
            AppendSecondSection();
            AppendFirstSection();
            AppendThirdSection();
            AppendExtraData();

            upnmij envelope = CreateEnvelope();
            upnmih payload = new upnmih(upnmti.vjwmtr(upnrhr.qvqupl("", 60686), upnrho.qvqupb(963)), (object)content);

            if (null != encryptor)
            {
                upnmhc transform = encryptor.uduinh();
                if (null != transform)
                {
                    // jqalab on the content is cleared just before the payload's ppqqoc value is
                    // turned into text and replaced by the result of ickepo. The envelope keeps
                    // options.Formatted.
                    content.jqalab = false;
                    payload.ppqqoc = transform.ickepo(payload.ppqqoc.ToString());
                }
            }

            envelope.Add(payload);
            // From here on, Content and ujjqeh refer to the envelope rather than to the bare
            // section data.
            content = envelope;
        }

        private upnmij CreateEnvelope()
        {
            upnmij envelope = new upnmij
            {
                jqalab = options.Formatted
            };
            envelope.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 61300), upnrho.qvqupb(964)), upnmti.vjwmtr(upnrhr.qvqupl("", 58130), upnrho.qvqupb(965)));
            envelope.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 62176), upnrho.qvqupb(966)), upnmhb.fhpydm);
            // Uses the inherited qxclma time when it is set, otherwise the current UTC time.
            envelope.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 57788), upnrho.qvqupb(967)), qxclma ?? DateTime.UtcNow);
            // True for any non-empty key, even when the encryptor returned no transform and the
            // payload was left untransformed.
            envelope.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 58527), upnrho.qvqupb(968)), !string.IsNullOrEmpty(options.EncryptionKey));
            return envelope;
        }

        private void AppendExtraData()
        {
            try
            {
                Content.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 61809), upnrho.qvqupb(969)), qxclly);
            }
            catch
            {
            }
        }

        private void AppendFirstSection()
        {
            try
            {
                new upnmgh(Content, options.FirstSectionOptions).uosohq();
            }
            catch
            {
            }
        }

        private void AppendSecondSection()
        {
            try
            {
                new upnmgf(Content, options.SecondSectionOptions).uosohq();
            }
            catch
            {
            }
        }

        private void AppendThirdSection()
        {
            try
            {
                new upnmgm(Content, options.ThirdSectionOptions).uosohq();
            }
            catch
            {
            }
        }
    }
}
