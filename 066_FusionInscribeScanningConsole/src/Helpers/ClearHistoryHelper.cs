/*
 * Runs the history clear-down that the stored settings ask for, and returns false only when a
 * clear-down fails. Settings are read through ConfigHelper, and the deletions and vacuum go
 * through HistoryHelper. After a successful clear, the next due time is written back with
 * SetNextClearanceTime. When a clear fails, that due time is left as it was, so the next call
 * tries again.
 */
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console.Models;
using System;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class ClearHistoryHelper
    {
        private static LoggerHelper _loggerHelper;

        /// <summary>
        /// Nothing is deleted unless three things hold: ClearHistroy is On Schedule, the schedule
        /// is not None, and NextClearance is at or before now. Never, and any setting that matches
        /// no branch, just returns true. The settings are compared with string.Equals, so stored
        /// values must match the ClearHistoryItem, ClearScheduleItem and ClearScheduleTypeItem text
        /// exactly, including case.
        /// </summary>
        public static bool ClearDownScheduleCheck(LocalDataAccess database, LoggerHelper loggerHelper)
        {
            string error = string.Empty;
            ConfigHelper configHelper = ConfigHelper.Instance(database);
            HistoryHelper historyHelper = HistoryHelper.Instance(database, loggerHelper);

            //Check if we need to clear any history
            //Each time the program loads and the schedule is set for
            //clear on schedule check if it's time to clear and clear accordingly

            if (configHelper.GetConfig.ClearHistroy.Equals(ClearHistoryItem.OnSchedule))
            {
                string scheduleValue = configHelper.GetConfig.ClearHistorySchedule;

                if (scheduleValue.Equals(ClearScheduleItem.None) == false)
                {
                    if (configHelper.GetConfig.NextClearance <= DateTime.Now)
                    {
                        //Clear on schedule, do accordingly
                        if (configHelper.GetConfig.ClearHistoryType.Equals(ClearScheduleTypeItem.ClearAll))
                        {
                            if (historyHelper.ClearDownAllHistoryRecords(out error))
                            {
                                // The next due time counts from now, not from the old
                                // NextClearance. For example, a check at 09:00 with Three Days
                                // gives 09:00 three days later, however late the check ran. A
                                // schedule text that matches none of the four leaves next at now,
                                // so the following check clears again.
                                DateTime next = DateTime.Now;
                                if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.TwentyFourHours))
                                    next = next.AddHours(24);
                                else if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.ThreeDays))
                                    next = next.AddDays(3);
                                else if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.OneWeek))
                                    next = next.AddDays(7);
                                else if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.OneMonth))
                                    next = next.AddMonths(1);

                                configHelper.SetNextClearanceTime(next);
                            }
                            else
                            {
                                //clear records error
                                return false;
                            }

                        }
                        else if (configHelper.GetConfig.ClearHistoryType.Equals(ClearScheduleTypeItem.ClearUploaded))
                        {
                            // Uploaded rows are deleted one by one with no vacuum inside
                            // HistoryHelper, so the vacuum that follows is what gives back the
                            // freed file space. A failed vacuum is only logged and does not stop
                            // the next time from being set.
                            if (historyHelper.ClearDownUploadedHistoryRecords(out error))
                            {
                                //SQLlite vacuum and space clearance
                                historyHelper.RunDatabaseVacuum();

                                DateTime next = DateTime.Now;
                                if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.TwentyFourHours))
                                    next = next.AddHours(24);
                                else if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.ThreeDays))
                                    next = next.AddDays(3);
                                else if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.OneWeek))
                                    next = next.AddDays(7);
                                else if (configHelper.GetConfig.ClearHistorySchedule.Equals(ClearScheduleItem.OneMonth))
                                    next = next.AddMonths(1);

                                configHelper.SetNextClearanceTime(next);
                            }
                            else
                            {
                                //clear records error
                                return false;
                            }
                        }
                    }
                }
            }
            else if (configHelper.GetConfig.ClearHistroy.Equals(ClearHistoryItem.OnUpload))
            {
                //SQLlite vacuum and space clearance
                historyHelper.RunDatabaseVacuum();
            }

            // This is also reached for Never and On Upload. With On Upload, nothing is deleted
            // here: the file is only compacted, and the vacuum result is ignored.
            return true;
        }
    }
}
