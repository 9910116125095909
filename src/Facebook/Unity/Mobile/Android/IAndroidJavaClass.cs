namespace Facebook.Unity.Mobile.Android
{
    using UnityEngine;

    /// <summary>
    /// Static represention of the Android Java class
    /// </summary>
    internal interface IAndroidJavaClass
    {
        /// <summary>
        /// Calls the static method on the Android Java class.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="methodName">Method name.</param>
        T CallStatic<T>(string methodName);

        /// <summary>
        /// Calls the static method on the Android Java class.
        /// </summary>
        /// <param name="methodName">Method name.</param>
        /// <param name="args">Arguments to the static method.</param>
        void CallStatic(string methodName, params object[] args);
    }
}
