/*
 * Progress sink: SetMax gives the total number of steps, and SetCurrent gives how many are done so
 * far.
 */
namespace PriceChecker.Interfaces
{
    public interface IProgressForm
    {
        void SetMax(int value);
        void SetCurrent(int value);
    }
}
