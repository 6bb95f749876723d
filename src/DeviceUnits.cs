namespace CX1200Test
{
    /// <summary>
    /// Units of the CurrentUnits setting: Imperial (0) is feet and inches, any other value metric.
    /// </summary>
    public enum DeviceUnits
    {
        Imperial = 0
    }
}
