/*
 * Contract for goods storage: lookup by scanned code, saving counts, CSV import and export with
 * progress reporting, and keeping and clearing print and inventory counts.
 */
using PriceChecker.Interfaces;
using PriceChecker.Models;

namespace PriceChecker.Infrastucture
{
    public interface IRepository
    {
        Good GetGoodByCode(string code);
        void SaveGood(Good good);
        void LoadGoods(string fileName, IProgressForm progressForm);
        void GenerateGoodsToPrint(string fileName, IProgressForm progressForm);
        void ClearPrintCount();
        void UpdateTotalPrintCount(int value);
        int GetTotalPrintCount();
        void ClearInventoryCount();
    }
}
