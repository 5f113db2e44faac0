using System.Collections.Generic;

namespace IxtaVik.Encryption
{
    /// <summary>
    /// Settings provider interface for storing / obtaining settings strings and preparing for encription
    /// </summary>
    /// 
    public interface ISettingsProvider
    {
        /// <summary>
        /// Getting settings string from an settings object
        /// </summary>
        /// <param name="obj">settings object</param>
        /// <returns>settings string</returns>
        string GetObjectSettings( object obj );

        /// <summary>
        /// Sets settings string to settings object
        /// </summary>
        /// <param name="obj">settings object</param>
        /// <param name="settings">settings string</param>
        void SetObjectSettings( object obj, string settings );

        /// <summary>
        /// Gets a collection of settings objects
        /// </summary>
        /// <returns>collection of settings objects</returns>
        IList<object> GetSettingsObjects();

        /// <summary>
        /// Saves a collection of settings objects
        /// </summary>
        /// <param name="objects">collection of settings objects</param>
        /// <returns>save status</returns>
        bool SaveSettingsObjects( IList<object> objects );

    }
}
