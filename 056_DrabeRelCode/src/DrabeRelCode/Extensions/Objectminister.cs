/*
 * Records one Featurefooter per key, under a lock, when weigks or weigkt reports a licence or an
 * exception, and then tallies observer notifications against that record. Update receives three
 * string parameters from an observable source and picks the field, feature or restriction path by
 * the source's runtime type. Each path finds the record through GetInfo and calls cijqqk on a
 * Restrictiontraffic entry keyed by the event and module keys, creating that entry first if
 * needed. Notifications for a key that weigks or weigkt has not registered are dropped, so
 * registration must come first. weigkr is a separate helper that returns a Base64 digest string.
 */
using Torsavex.Licensing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///    事件組件
    /// </summary>
    /// <seealso cref="DrabeRelCode.Extensions.Objectianflect" />
    /// <seealso cref="Torsavex.Licensing.IObjectListener" />
    internal sealed class Objectminister : Objectianflect, IObjectListener
    {
        /// <summary>
        /// Single lock object that guards events and the Restrictiontraffic dictionaries inside
        /// each stored Featurefooter; every read or write of them in this class happens inside
        /// lock(syncRoot).
        /// </summary>
        private readonly object syncRoot;
        /// <summary>
        /// Keyed by the string that weigks or weigkt receive as eventKey, which Update later passes
        /// as its third parameter; there is one entry per key, and the first registration wins.
        /// </summary>
        private readonly Dictionary<string, Featurefooter> events;

        #region 屬性(Property)

        /// <summary>
        ///    取得所有的事件資訊
        /// </summary>
        public IEnumerable<Featurefooter> llfpcb
        {
            get
            {
                // The values are copied under the lock and wrapped read-only, so callers enumerate
                // a snapshot; records added afterwards do not appear in it, though the
                // Featurefooter objects themselves are shared.
                lock (syncRoot)
                {
                    return new ReadOnlyCollection<Featurefooter>(new
                        List<Featurefooter>(events.Values));
                }
            }
        }

        #endregion

        #region 建構函式(Constructor)

        /// <summary>
        ///    初始化類別<see cref="Objectminister" />的執行個體。
        /// </summary>
        public Objectminister()
        {
            syncRoot = new object();
            events = new Dictionary<string, Featurefooter>();
        }

        #endregion

        #region 方法(Method)

        /// <summary>
        ///    成功時的事件
        /// </summary>
        /// <param name="eventKey">事件金鑰</param>
        /// <param name="license">許可證金鑰</param>
        public void weigks(string eventKey, ILicense license)
        {
            // A null licence is ignored rather than stored, so no record is created for this key.
            if (license == null)
                return;

            lock (syncRoot)
            {
                // Duplicates are dropped: if weigkt already stored an exception for this key, a
                // later licence does not replace it, and the reverse holds too. A null eventKey
                // makes Dictionary throw ArgumentNullException here.
                if (events.ContainsKey(eventKey))
                    return;

                var info = new Featurefooter
                {
                    kowrmi = license
                };

                events.Add(eventKey, info);
            }
        }

        /// <summary>
        ///    失敗時的事件
        /// </summary>
        /// <param name="eventKey">事件金鑰</param>
        /// <param name="exception">錯誤訊息實例</param>
        public void weigkt(string eventKey, Exception exception)
        {
            // A null exception is ignored, the same way weigks ignores a null licence.
            if (exception == null)
                return;

            lock (syncRoot)
            {
                if (events.ContainsKey(eventKey))
                    return;

                var info = new Featurefooter
                {
                    kowrmj = exception
                };

                events.Add(eventKey, info);
            }
        }

        /// <summary>
        ///    通知
        /// </summary>
        /// <param name="source">來源對象</param>
        /// <param name="parameters">參數集合</param>
        public void Update(IObservableObject source, params object[] parameters)
        {
            // Anything other than exactly three parameters is ignored; the casts below throw
            // InvalidCastException if a parameter is not a string, while null passes through as
            // null.
            if (parameters.Length != 3)
                return;

            var eventKey = (string)parameters[0];
            var moduleKey = (string)parameters[1];
            var productKey = (string)parameters[2];

            // Only the first matching type is handled; a source that is none of the three is
            // ignored after the casts.
            if (source is Field)
            {
                OnField(productKey, eventKey, moduleKey);
                return;
            }

            if (source is Feature)
            {
                OnFeature(productKey, eventKey, moduleKey);
                return;
            }

            if (source is Restriction)
            {
                OnRestriction(productKey, eventKey, moduleKey);
            }
        }

        /// <summary>
        ///    欄位的事件
        /// </summary>
        /// <param name="productKey">產品秘鑰</param>
        /// <param name="eventKey">事件金鑰</param>
        /// <param name="moduleKey">模組金鑰</param>
        private void OnField(string productKey, string eventKey, string moduleKey)
        {
            lock (syncRoot)
            {
                // GetInfo returns null when productKey is null or unregistered, and the
                // notification is then discarded.
                var items = GetInfo(productKey);
                if (items == null)
                    return;

                var key = new Restrictionspecific(eventKey, moduleKey);
                Restrictiontraffic value;

                // Field notifications use kowrml, feature notifications use kowrmk and restriction
                // notifications use kowrmm; apart from that, the three handlers are identical.
                if (items.kowrml.TryGetValue(key, out value) == false)
                {
                    value = new
                        Restrictiontraffic(key.asjabu, key.asjabv);
                    items.kowrml.Add(key, value);
                }
                // cijqqk runs on both new and existing entries, so the first notification for a
                // pair is applied to the freshly created entry as well.
                value.cijqqk();
            }
        }

        /// <summary>
        ///    功能的事件
        /// </summary>
        /// <param name="productKey">產品秘鑰</param>
        /// <param name="eventKey">事件金鑰</param>
        /// <param name="moduleKey">模組金鑰</param>
        private void OnFeature(string productKey, string eventKey, string moduleKey)
        {
            lock (syncRoot)
            {
                var items = GetInfo(productKey);
                if (items == null)
                    return;

                var key = new Restrictionspecific(eventKey, moduleKey);
                Restrictiontraffic value;

                if (items.kowrmk.TryGetValue(key, out value) == false)
                {
                    value = new
                        Restrictiontraffic(key.asjabu, key.asjabv);
                    items.kowrmk.Add(key, value);
                }
                value.cijqqk();
            }
        }

        /// <summary>
        ///    限制的事件
        /// </summary>
        /// <param name="productKey">產品秘鑰</param>
        /// <param name="eventKey">事件金鑰</param>
        /// <param name="moduleKey">模組金鑰</param>
        private void OnRestriction(string productKey, string eventKey, string moduleKey)
        {
            lock (syncRoot)
            {
                var items = GetInfo(productKey);
                if (items == null)
                    return;

                var key = new Restrictionspecific(eventKey, moduleKey);
                Restrictiontraffic value;

                if (items.kowrmm.TryGetValue(key, out value) == false)
                {
                    value = new
                        Restrictiontraffic(key.asjabu, key.asjabv);
                    items.kowrmm.Add(key, value);
                }
                value.cijqqk();
            }
        }

        /// <summary>
        ///    取得類型實例
        /// </summary>
        /// <param name="productKey">產品金鑰</param>
        /// <returns>事件的類型實例</returns>
        private Featurefooter GetInfo(string productKey)
        {
            // The explicit null check is needed because Dictionary.TryGetValue throws on a null
            // key.
            if (productKey != null)
            {
                Featurefooter info;

                if (events.TryGetValue(productKey, out info))
                    return info;
            }

            return null;
        }

        #endregion

        #region 方法(Method)

        /// <summary>
        ///    摘要關鍵字
        /// </summary>
        /// <param name="value">要被摘要的值</param>
        /// <returns>摘要完的值</returns>
        public string weigkr(string value)
        {
            // Null and empty input both yield an empty string rather than a digest of zero bytes.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            var hasher = new wbblgh(0);
            // Example: "abc" becomes three UTF-8 bytes, and the whole range from 0 to 3 is fed to
            // the hasher before htygui is read and Base64-encoded.
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            hasher.wixhww(bytes, 0, bytes.Length);
            return Convert.ToBase64String(hasher.htygui);
        }

        #endregion
    }
}
