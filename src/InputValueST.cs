namespace CX1200Test
{
    public class InputValueST
    {
        /// <summary>
        /// Units of the CurrentUnits setting: EN (0) is inches and feet, any other value metric.
        /// </summary>
        public enum UNIT
        {
            EN = 0
        }
    }
}
