/*
 * Holds one client's fiscal-year and VAT-period rows in two lists, guarded by the single lock
 * TzSQLHelper.syncClientDataCache that every instance shares. Loads append rows, refreshes match
 * rows by ID and either import into the stored row or append, and deletes remove rows by ID. Every
 * VAT add or refresh re-derives period end dates from the next period's start. The getters hand
 * out new TzDataRow instances rather than the stored rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxtaVik;
using ObbenixWebInstaller;

namespace JalraRex {
    public class ClientDataCache {
        private readonly List<TzDataRow> _listFiscalYears = new();

        private readonly List<TzDataRow> _listVATPeriods = new();

        public List<TzDataRow> FiscalYears {
            get {
                lock (TzSQLHelper.syncClientDataCache) {
                    //синхронизируем результаты, чтобы не было исключения при попытке копирования полей если обновляется данные об ГФ
                    var result = new List<TzDataRow>(_listFiscalYears.Count);
                    foreach (var item in _listFiscalYears) {
                        result.Add(new TzDataRow(item, false));
                    }

                    return result;
                }
            }
        }

        public List<TzDataRow> VATPeriods {
            get {
                lock (TzSQLHelper.syncClientDataCache) {
                    //синхронизируем результаты, чтобы не было исключения при попытке копирования полей если добавлялись данные об ПУ
                    var result = new List<TzDataRow>(_listVATPeriods.Count);
                    foreach (var item in _listVATPeriods) {
                        result.Add(new TzDataRow(item, false));
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Appends the given rows themselves, with no copy and no ID check, so loading the same
        /// rows twice duplicates them.
        /// </summary>
        public void AddFiscalYears(List<TzDataRow> fiscalYears) {
            lock (TzSQLHelper.syncClientDataCache) {
                foreach (var dr in fiscalYears) {
                    _listFiscalYears.Add(dr);
                }
            }
        }

        /// <summary>
        /// Updates or inserts by ID. For example, a table with IDs 5 and 9, against stored row 5,
        /// updates row 5 in place through Import and appends row 9 as given.
        /// </summary>
        public void RefreshFiscalYears(TzDataTable dt_FiscalYear) {
            lock (TzSQLHelper.syncClientDataCache) {
                foreach (TzDataRow dr in dt_FiscalYear.Rows) {
                    var dr_Check =
                        _listFiscalYears.Find(item => item.ID == dr.ID);
                    ;
                    if (dr_Check == null) {
                        _listFiscalYears.Add(dr);
                    }
                    else {
                        dr_Check.Import(dr);
                    }
                }
            }
        }

        /// <summary>
        /// IDs go into a HashSet so each stored row is checked in constant time. Matches are
        /// gathered into an array first, because removing from the list while the Where query
        /// enumerates it would throw. Unknown IDs are ignored.
        /// </summary>
        public void DeleteFiscalYears(List<int> fiscalYearIDs) {
            var hash = new HashSet<int>(fiscalYearIDs);
            lock (TzSQLHelper.syncClientDataCache) {
                var items = _listFiscalYears.Where(item => hash.Contains(item.ID)).ToArray();
                foreach (var fiscalYear in items) {
                    _listFiscalYears.Remove(fiscalYear);
                }
            }
        }

        /// <summary>
        /// Appends, then recomputes end dates across the whole list, so the period that was last
        /// now ends the day before the first appended period starts.
        /// </summary>
        public void AddVATPeriods(List<TzDataRow> vatPeriods) {
            lock (TzSQLHelper.syncClientDataCache) {
                foreach (var dr in vatPeriods) {
                    _listVATPeriods.Add(dr);
                }

                SetDateFrom();
            }
        }

        public void RefreshVATPeriods(TzDataTable dt_VATPeriod) {
            lock (TzSQLHelper.syncClientDataCache) {
                foreach (TzDataRow dr in dt_VATPeriod.Rows) {
                    var dr_Check =
                        _listVATPeriods.Find(item => item.ID == dr.ID);
                    ;
                    if (dr_Check == null) {
                        _listVATPeriods.Add(dr);
                    }
                    else {
                        dr_Check.Import(dr);
                    }
                }

                SetDateFrom();
            }
        }

        public void DeleteVATPeriods(List<int> vatPeriodIDs) {
            var hash = new HashSet<int>(vatPeriodIDs);
            lock (TzSQLHelper.syncClientDataCache) {
                var items = _listVATPeriods.Where(item => hash.Contains(item.ID)).ToArray();
                foreach (var vatPeriod in items) {
                    _listVATPeriods.Remove(vatPeriod);
                }
            }
        }

        /// <summary>
        /// Works on list order, not date order: each period's end (dateUntil) is set to the next
        /// period's start (dateFrom) minus one day, e.g. a next start of 1 April gives 31 March; the
        /// last period is left as is. Callers must hold syncClientDataCache.
        /// </summary>
        private void SetDateFrom() {
            //проставляем в массиве периодов корректные поля datefrom
            TzDataRow drPrev = null;
            foreach (var drVatPeriod in _listVATPeriods) {
                if (drPrev != null) {
                    drPrev[TzVATPeriodFrnFilter.dateUntil].Value
                        = drVatPeriod[TzVATPeriodFilter.dateFrom].DateValue.AddDays(-1);
                }

                drPrev = drVatPeriod;
            }
        }

        /// <summary>
        /// Clears both lists, then refills them through the refresh methods. With the lists empty,
        /// each row is appended, except that a later row with an ID already seen is imported into
        /// the earlier one. The refresh calls take the lock again on the same thread, which Monitor
        /// allows.
        /// </summary>
        public void ResetCache(TzDataTable dtFisclaYear, TzDataTable dtVatPeriod) {
            lock (TzSQLHelper.syncClientDataCache) {
                _listFiscalYears.Clear();
                _listVATPeriods.Clear();
                RefreshFiscalYears(dtFisclaYear);
                RefreshVATPeriods(dtVatPeriod);
            }
        }
    }
}
