/*
 * Enum with two values, Load and Save, naming a direction of processing.
 */
namespace PriceChecker.Forms
{
    public enum ProcessType{
       Load,
       Save
   }
}
