using System;
using System.Collections.Generic;

namespace MetroFramework.Components
{
    /// <summary>
    /// Defines the settings persistence interface of the Metro styles.
    /// </summary>
    public interface MetroStyleManagerPersist
    {
        /// <summary>
        /// Writes the Metro style settings to a given persistence format.
        /// </summary>
        bool Write();
    }

    public delegate MetroThemeStyle GetThemeStyleDelegate();
    public delegate MetroColorStyle GetColorStyleDelegate();
    public delegate void SetThemeStyleDelegate(MetroThemeStyle metroThemeStyle);
    public delegate void SetColorStyleDelegate(MetroColorStyle metroColorStyle);

    /// <summary>
    /// Defines a Singleton class representing the global MetroStyleManager.
    /// </summary>
    public sealed class MetroStyleManagerGlobal
    {
        private static MetroStyleManagerGlobal _metroStyleManagerGlobal; //Singleton

        /// <summary>
        /// A collection of the attached MetroStyleManagers.
        /// </summary>
        private List<MetroStyleManager> _metroStyleManagers;

        /// <summary>
        /// An instance of the MetroStyleManagerPersist.
        /// </summary>
        private MetroStyleManagerPersist _metroStyleManagerPersist;

        /// <summary>
        /// A delegate to get the persisted theme style.
        /// </summary>
        private GetThemeStyleDelegate _getThemeStyleDelegate;

        /// <summary>
        /// A delegate to get the persisted color style.
        /// </summary>
        private GetColorStyleDelegate _getColorStyleDelegate;

        /// <summary>
        /// A delegate to set the persisted theme style.
        /// </summary>
        private SetThemeStyleDelegate _setThemeStyleDelegate;

        /// <summary>
        /// A delegate to set the persisted color style.
        /// </summary>
        private SetColorStyleDelegate _setColorStyleDelegate;

        /// <summary>
        /// Singleton.
        /// </summary>
        private MetroStyleManagerGlobal()
        {
            _metroStyleManagers = new List<MetroStyleManager>();
        }

        /// <summary>
        /// Returns the instance of the Singleton.
        /// </summary>
        public static MetroStyleManagerGlobal Instance
        {
            get
            {
                // The instance is created lazily on first access with no locking, so this is meant
                // to be reached from a single UI thread.
                if (_metroStyleManagerGlobal == null) {
                    _metroStyleManagerGlobal = new MetroStyleManagerGlobal();
                }
                return _metroStyleManagerGlobal;
            }
        }

        /// <summary>
        /// Returns the persisted theme style.
        /// </summary>
        /// <returns>The persisted theme style.</returns>
        public MetroThemeStyle GetThemeStyle()
        {
            // Throws if Init has not supplied the get callback.
            return _getThemeStyleDelegate.Invoke();
        }

        /// <summary>
        /// Returns the persisted color style.
        /// </summary>
        /// <returns>The persisted color style.</returns>
        public MetroColorStyle GetColorStyle()
        {
            return _getColorStyleDelegate.Invoke();
        }

        /// <summary>
        /// Replaces all callbacks at once; managers already attached keep the styles they were
        /// given and are not refreshed here.
        /// </summary>
        public void Init(MetroStyleManagerPersist metroStyleManagerPersist,
                         GetThemeStyleDelegate getThemeStyleDelegate,
                         GetColorStyleDelegate getColorStyleDelegate,
                         SetThemeStyleDelegate setThemeStyleDelegate,
                         SetColorStyleDelegate setColorStyleDelegate)
        {
            _metroStyleManagerPersist = metroStyleManagerPersist;
            _getThemeStyleDelegate = getThemeStyleDelegate;
            _getColorStyleDelegate = getColorStyleDelegate;
            _setThemeStyleDelegate = setThemeStyleDelegate;
            _setColorStyleDelegate = setColorStyleDelegate;
        }

        public void Attach(MetroStyleManager metroStyleManager)
        {
            // The manager takes the persisted theme and color before it joins the list, so it
            // starts in step with the others; this calls the get callbacks, so Init must come
            // before any Attach.
            metroStyleManager.Theme = _getThemeStyleDelegate.Invoke();
            metroStyleManager.Style = _getColorStyleDelegate.Invoke();
            // Nothing prevents adding the same manager twice, in which case it is updated twice
            // per change and Detach removes only one entry.
            _metroStyleManagers.Add(metroStyleManager);
        }

        public void Detach(MetroStyleManager metroStyleManager)
        {
            _metroStyleManagers.Remove(metroStyleManager);
        }

        public void ChangeThemeStyle(MetroThemeStyle themeStyle)
        {
            // The color is read back from the get callback, so only the theme changes while the
            // stored color is kept.
            ChangeThemeStyle(themeStyle, _getColorStyleDelegate.Invoke());
        }

        public void ChangeThemeStyle(MetroColorStyle colorStyle)
        {
            ChangeThemeStyle(_getThemeStyleDelegate.Invoke(), colorStyle);
        }

        /// <summary>
        /// Stores both values through the set callbacks, then calls Write on the persistence
        /// object, and only then pushes them to every attached manager; Init must have been called
        /// first or the callbacks are null.
        /// </summary>
        public void ChangeThemeStyle(MetroThemeStyle themeStyle, MetroColorStyle colorStyle)
        {
            _setThemeStyleDelegate.Invoke(themeStyle);
            _setColorStyleDelegate.Invoke(colorStyle);

            //Write the new settings.
            _metroStyleManagerPersist.Write();

            //Update the attached MetroStyleManagers.
            foreach (MetroStyleManager metroStyleManager in _metroStyleManagers) {
                try {
                    metroStyleManager.Theme = themeStyle;
                    metroStyleManager.Style = colorStyle;
                } catch (Exception) {
                    //The user may have altered the used StyleManager, so ignore errors here.
                }
            }
        }
    }
}
