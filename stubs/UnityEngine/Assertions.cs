// Stand-in for UnityEngine.Assertions: a failed assertion is logged as an error, as in a development build.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsNotNull(object value)
        {
            if (value == null || (value is Object o && o == null))
            {
                Debug.LogError("Assertion failed: value is null");
            }
        }

        public static void IsFalse(bool condition)
        {
            if (condition)
            {
                Debug.LogError("Assertion failed: condition is true");
            }
        }
    }
}
