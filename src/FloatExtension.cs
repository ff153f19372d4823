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
        // Equal if they are within Epsilon distance
        if (Mathf.Abs(value1 - value2) <= Mathf.Epsilon)
            return true;
        return false;
    }

}
