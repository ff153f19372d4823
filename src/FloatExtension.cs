using UnityEngine;
	
public static class FloatExtension
{
    
    /// <summary>
    /// Check whether the value1 is about equal to value 2
    /// </summary>
    /// <param name="value1"></param>
    /// <param name="value2"></param>
    /// <returns>Returns a value indicating true or false</returns>
    public static bool IsEqual(this float value1, float value2)
    {
        // Equal if they differ only by rounding
        if (Mathf.Approximately(value1, value2))
            return true;
        return false;
    }

}
