using System.Data;
using Dapper;
using System.Linq;
using PriceChecker.Models;
using PriceChecker.Utils;

namespace PriceChecker.Migration
{
    public class DatabaseMigration
    {
        private readonly IDbConnection _connection;

        public DatabaseMigration(IDbConnection connection)
        {
            _connection = connection;
        }

        public void Migrate()
        {
            var version = _connection.Query<long>("pragma user_version;").FirstOrDefault();

            switch (version)
            {
                // Version 0 runs both steps, version 1 runs only the second, and 2 or higher does
                // nothing.
                case 0:
                    Version1();
                    Version2();
                    break;
                case 1:
                    Version2();
                    break;
            }
        }

        private void Version1()
        {
            var columns = _connection.Query<TableModel>("pragma table_info(goods)");

            // The name is compared in upper case, so a column spelled in any case counts as
            // present.
            var inventoryCountColumn = columns.SingleOrDefault(f => f.name.ToUpper() == "INVENTORYCOUNT");

            if ( inventoryCountColumn == null )
            {
                _connection.Execute( "ALTER TABLE GOODS ADD COLUMN InventoryCount REAL" );
            }

            _connection.Execute("pragma user_version = 1");
        }

        private void Version2()
        {
            // This fails if GOODS already holds duplicate codes; because each step stamps the
            // version only after its change, a failed run starts here next time.
            _connection.Execute( "CREATE UNIQUE INDEX IF NOT EXISTS UIX_GOODS ON GOODS(CODE)" );

            _connection.Execute("pragma user_version = 2");
        }
    }
}
