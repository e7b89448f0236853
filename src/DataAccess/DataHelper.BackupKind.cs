namespace DataAccess
{
    partial class DataHelper
    {
        /// <summary>
        /// What a backup is for. The value indexes the folder-suffix and log-title arrays of
        /// CreateBackupCopy (19 slots), so each database's backup takes that database's slot; the
        /// backups of the program's own database (whole database, before the external tool, for
        /// maintenance, before an update or schema change, backup and restore) take the default
        /// database's slot, 3.
        /// </summary>
        public enum BackupKind
        {
            ProductsDatabaseBackup = 0,
            DatabaseBackup = 3,
            MiddlewareAccessBackup = 3,
            Maintenance = 3,
            BeforeUpdate = 3,
            SchemaUpdate = 3,
            BackupAndRestore = 3,
            BankDatabaseBackup = 4,
            FactorsDatabaseBackup = 5,
            UsersDatabaseBackup = 6,
            HrmDatabaseBackup = 7,
            TaxDatabaseBackup = 8,
            DownPaymentDatabaseBackup = 9,
            WorkOrderDatabaseBackup = 14,
            KitchenDatabaseBackup = 16,
            TableDatabaseBackup = 17,
            PosDatabaseBackup = 18
        }
    }
}
