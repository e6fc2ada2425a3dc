namespace Facebook.Unity.Mobile.Android
{
    /// <summary>
    /// The generic form passes no arguments. Calls that need arguments go through the params
    /// overload, which returns nothing.
    /// </summary>
    internal interface IAndroidJavaClass
    {
        // Summary:
        //     Call a static Java method on a class.
        //
        // Parameters:
        //   methodName:
        //     Name of the static Java method to call.
        //
        // Returns:
        //     The return value from the Java method.
        T CallStatic<T>(string methodName);
        //
        // Summary:
        //     Call a static Java method on a class.
        //
        // Parameters:
        //   methodName:
        //     Name of the static Java method to call.
        //
        //   args:
        //     Arguments to pass to the Java method.
        void CallStatic(string methodName, params object[] args);
    }
}
