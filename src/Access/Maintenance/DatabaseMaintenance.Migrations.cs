/*
 * Runs database migration steps, each as a fixed sequence of commands. All four step methods share
 * one pattern: call BuildBackupFolderPath with BackupKind.BeforeUpdate, a looked-up string and
 * true; open the connection through ValdaLor.Code.Utils.OpenConnection; then pass strings from
 * Strings.StringLookup.Lookup to ExecuteCommand in a fixed order. Any exception ends the step, and
 * the finally block closes MainConnection. None of the methods returns a result or rethrows, so a
 * caller cannot tell whether a step finished. The final step also calls PrintRows and WriteReport
 * while the connection is still open.
 */
using System;
using ValdaLor;
using DataAccess;

namespace Access.Maintenance
{
    partial class DatabaseMaintenance : DataHelper
    {
        public static void ApplyMigrationStepOne()
        {
            // BuildBackupFolderPath is inside the try and runs before the connection opens, so if
            // it throws, no command runs and the finally block still closes MainConnection.
            try
            {
                BuildBackupFolderPath(BackupKind.BeforeUpdate, Strings.StringLookup.Lookup(191652), true);
                ValdaLor.Code.Utils.OpenConnection();
                // Commands run one at a time in this order. If one throws, the later ones are
                // skipped, and nothing here undoes the ones already run.
                ExecuteCommand(Strings.StringLookup.Lookup(191666));
                ExecuteCommand(Strings.StringLookup.Lookup(191788));
                ExecuteCommand(Strings.StringLookup.Lookup(193880));
                ExecuteCommand(Strings.StringLookup.Lookup(193984));
                ExecuteCommand(Strings.StringLookup.Lookup(194088));
                ExecuteCommand(Strings.StringLookup.Lookup(194200));
                ExecuteCommand(Strings.StringLookup.Lookup(194314));
                ExecuteCommand(Strings.StringLookup.Lookup(194428));
                ExecuteCommand(Strings.StringLookup.Lookup(195628));
                ExecuteCommand(Strings.StringLookup.Lookup(195738));
                ExecuteCommand(Strings.StringLookup.Lookup(195848));
                ExecuteCommand(Strings.StringLookup.Lookup(195958));
                ExecuteCommand(Strings.StringLookup.Lookup(196068));
                ExecuteCommand(Strings.StringLookup.Lookup(196178));
                ExecuteCommand(Strings.StringLookup.Lookup(196288));
                ExecuteCommand(Strings.StringLookup.Lookup(196398));
                ExecuteCommand(Strings.StringLookup.Lookup(197502));
                ExecuteCommand(Strings.StringLookup.Lookup(197658));
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // This runs on both the success path and the failure path, so each step leaves
                // MainConnection closed for the next step.
                MainConnection.Close();
            }
        }
        /// <summary>
        /// Follows step one's pattern with its own lookup keys, running thirteen commands instead
        /// of eighteen.
        /// </summary>
        public static void ApplyMigrationStepTwo()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.BeforeUpdate, Strings.StringLookup.Lookup(197814), true);
                ValdaLor.Code.Utils.OpenConnection();
                ExecuteCommand(Strings.StringLookup.Lookup(197828));
                ExecuteCommand(Strings.StringLookup.Lookup(197950));
                ExecuteCommand(Strings.StringLookup.Lookup(198126));
                ExecuteCommand(Strings.StringLookup.Lookup(198250));
                ExecuteCommand(Strings.StringLookup.Lookup(198374));
                ExecuteCommand(Strings.StringLookup.Lookup(198498));
                ExecuteCommand(Strings.StringLookup.Lookup(198622));
                ExecuteCommand(Strings.StringLookup.Lookup(198714));
                ExecuteCommand(Strings.StringLookup.Lookup(198802));
                ExecuteCommand(Strings.StringLookup.Lookup(198890));
                ExecuteCommand(Strings.StringLookup.Lookup(198978));
                ExecuteCommand(Strings.StringLookup.Lookup(199066));
                ExecuteCommand(Strings.StringLookup.Lookup(199226));
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                MainConnection.Close();
            }
        }
        /// <summary>
        /// Same pattern again, with nine commands.
        /// </summary>
        public static void ApplyMigrationStepThree()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.BeforeUpdate, Strings.StringLookup.Lookup(199386), true);
                ValdaLor.Code.Utils.OpenConnection();
                ExecuteCommand(Strings.StringLookup.Lookup(199400));
                ExecuteCommand(Strings.StringLookup.Lookup(199522));
                ExecuteCommand(Strings.StringLookup.Lookup(199616));
                ExecuteCommand(Strings.StringLookup.Lookup(199766));
                ExecuteCommand(Strings.StringLookup.Lookup(199976));
                ExecuteCommand(Strings.StringLookup.Lookup(200232));
                ExecuteCommand(Strings.StringLookup.Lookup(201312));
                ExecuteCommand(Strings.StringLookup.Lookup(201390));
                ExecuteCommand(Strings.StringLookup.Lookup(201510));
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                MainConnection.Close();
            }
        }
        /// <summary>
        /// Unlike the public steps, this one is private. After its three commands it adds two
        /// reporting calls.
        /// </summary>
        private static void ApplyFinalMigration()
        {
            try
            {
                BuildBackupFolderPath(BackupKind.BeforeUpdate, Strings.StringLookup.Lookup(201654), true);
                ValdaLor.Code.Utils.OpenConnection();
                ExecuteCommand(Strings.StringLookup.Lookup(201668));
                ExecuteCommand(Strings.StringLookup.Lookup(201790));
                ExecuteCommand(Strings.StringLookup.Lookup(202540));
                // PrintRows and WriteReport run after the commands and before the finally block,
                // so they use the open connection. If PrintRows throws, WriteReport is skipped.
                PrintRows();
                WriteReport();
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                MainConnection.Close();
            }
        }
        /// <summary>
        /// Writes the script that BuildScript composes, on the connection that ApplyFinalMigration
        /// holds open; a failure lands in that step's catch.
        /// </summary>
        private static void WriteReport()
        {
            // BuildScript is evaluated first, so if it throws, ExecuteCommand is never called.
            ExecuteCommand(BuildScript());
        }
    }
}
