/*
 * Keeps three linked text boxes consistent: a local amount, a foreign-currency amount and an
 * exchange rate, together with an optional unit control and a rate-lock check box. Setup stores
 * the controls, and Bind attaches handlers to their TextChanged, Leave and CheckedChanged events.
 * Each handler recomputes one value from the other two through TzFormat, choosing which one by the
 * fields' ReadOnly state, the lock check box and the SetCalc and SetLockFC options. Three
 * TzEventLocker fields are held around writes so that a recalculated field does not start another
 * recalculation.
 */
using System;
using System.Windows.Forms;
using IxtaVik;
using System.ComponentModel;

namespace PelriDor
{
    // Delegate-Typ zur Behandlung der Ereignisse des Textfeldfür Betrag
    public delegate void AmountChangedEventHandler(decimal amount, decimal fcAmount, decimal rate);

    // CurrencyCalculator component
    public partial class CurrencyCalculator : Component
    {
		// Interne Komponentenreferenzen
		private TzTextBox               m_AmountField;
        private TzTextBox               m_FCAmountField;
        private TzTextBox               m_ExchangeRateField;
        private CurrencyUnitControl     m_UnitField;
		private CheckBox                m_ExchangeLockField;

		/// <summary>
		/// Raised after each write through the Amount, FCAmount or ExchangeRate setters, and
		/// directly when a recalculation is skipped, so listeners see every value change.
		/// </summary>
		public event AmountChangedEventHandler AmountChanged;
        /// <summary>
        /// Raised from the Leave handlers of the unit, amount, foreign-amount and rate fields,
        /// after any recalculation those handlers do.
        /// </summary>
        public event AmountChangedEventHandler Leave;

        private decimal                 Amount {
            get {
                return m_AmountField.DecimalValue;
            }
            // Writing through this setter, unlike assigning DecimalValue directly, also raises
            // AmountChanged; FCAmount and ExchangeRate behave the same way.
            set {
                m_AmountField.DecimalValue = value;
                Invoke_AmountChanged();
            }
        }

        private decimal                 FCAmount {
            get {
                return m_FCAmountField.DecimalValue;
            }
            set {
                m_FCAmountField.DecimalValue = value;
                Invoke_AmountChanged();
            }
        }

        private decimal                 ExchangeRate {
            get {
                return m_ExchangeRateField.DecimalValue;
            }
            set {
                m_ExchangeRateField.DecimalValue = value;
                Invoke_AmountChanged();
            }
        }

        /// <summary>
        /// Without a unit control the unit reads as 1, which is what the TzFormat calls then
        /// receive.
        /// </summary>
        private decimal                 Unit {
            get {
                if (m_UnitField != null)
                    return m_UnitField.Unit;
                return decimal.One;
            }
        }

        private bool                    ExchangeLock {
            get {
                return m_ExchangeLockField.Checked;
            }
            set {
                m_ExchangeLockField.Checked = value;
            }
        }

        /// <summary>
        /// Reentrancy guards for the three value fields: a field's TextChanged handler acts only
        /// while that field's locker is Unlocked, and code about to write a field holds its locker
        /// Locked until it is done.
        /// </summary>
        private TzEventLocker   m_LockAmount = new TzEventLocker(true);
        private TzEventLocker   m_LockAmountFC = new TzEventLocker(true);
        private TzEventLocker   m_LockExchangeRate = new TzEventLocker(true);
        /// <summary>
        /// Bind subscribes only while this reports Unlocked and then locks it; Unbind and Reset
        /// undo it.
        /// </summary>
        private TzEventLocker   m_BindLocker = new TzEventLocker(false);

        /// <summary>
        /// Set when the unlocked-rate path of ReCalculate recomputes an amount instead of the rate;
        /// while set, later edits on that side keep recomputing the amount. Both flags are cleared
        /// when either amount field is left.
        /// </summary>
        private bool            m_FlagAmount = false;
        private bool            m_FlagAmountFC = false;
        /// <summary>
        /// When true, unit changes and rate-locked recalculations compute Amount from the foreign
        /// amount; when false, they compute FCAmount from Amount.
        /// </summary>
        private bool isCalcAmount = true;
        private bool isKCSwissRounded = false;
        /// <summary>
        /// While isLockFC is set and the foreign amount is zero, ReCalculateFCAmount keeps that
        /// zero. flagLockFC holds the value given to SetLockFC, and the foreign-amount Leave
        /// handler restores isLockFC from it.
        /// </summary>
        private bool isLockFC = false;
        private bool flagLockFC = false;

        public CurrencyCalculator(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
        }

        public CurrencyCalculator() {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the references and the rounding switch that is later passed to
        /// TzFormat.CalcAmount; no events are attached until Bind. A null unit is allowed and makes
        /// Unit read as 1.
        /// </summary>
        public void Setup(CurrencyUnitControl unit, TzTextBox amount, TzTextBox fcAmount, TzTextBox exchangeRate, CheckBox exchangeRateLock, bool isKCSwissRounded) {
            this.isKCSwissRounded = isKCSwissRounded;
            m_UnitField = unit;
            m_AmountField = amount;
            m_FCAmountField = fcAmount;
            m_ExchangeRateField = exchangeRate;
            m_ExchangeLockField = exchangeRateLock;
        }

        /// <summary>
        /// After the first call the bind locker is locked, so a repeated Bind only locks it again
        /// and adds no duplicate handlers.
        /// </summary>
        public void Bind() {
            if (m_BindLocker.Unlocked) {
                if (m_UnitField != null) {
                    m_UnitField.TextChanged += m_UnitField_TextChanged;
                    m_UnitField.Leave += m_UnitField_Leave;
                }

                m_AmountField.TextChanged += m_AmountField_TextChanged;
                m_AmountField.Leave += m_AmountField_Leave;
                m_FCAmountField.TextChanged += m_FCAmountField_TextChanged;
                m_FCAmountField.Leave += m_FCAmountField_Leave;
                m_ExchangeRateField.TextChanged += m_ExchangeRateField_TextChanged;
                m_ExchangeRateField.Leave += m_ExchangeRateField_Leave;
                m_ExchangeLockField.CheckedChanged += m_ExchangeLockField_CheckedChanged;
            }
            m_BindLocker.Lock();
        }

        /// <summary>
        /// Unlocks first and detaches handlers only when the locker then reports Unlocked, so each
        /// Unbind pairs with one Bind.
        /// </summary>
        public void Unbind() {
            m_BindLocker.Unlock();
            if (m_BindLocker.Unlocked) {
                if (m_UnitField != null) {
                    m_UnitField.TextChanged -= m_UnitField_TextChanged;
                    m_UnitField.Leave -= m_UnitField_Leave;
                }

                m_AmountField.TextChanged -= m_AmountField_TextChanged;
                m_AmountField.Leave -= m_AmountField_Leave;
                m_FCAmountField.TextChanged -= m_FCAmountField_TextChanged;
                m_FCAmountField.Leave -= m_FCAmountField_Leave;
                m_ExchangeRateField.TextChanged -= m_ExchangeRateField_TextChanged;
                m_ExchangeRateField.Leave -= m_ExchangeRateField_Leave;
                m_ExchangeLockField.CheckedChanged -= m_ExchangeLockField_CheckedChanged;
            }
        }

        /// <summary>
        /// Calls Unbind until the bind locker stops reporting Locked, so handlers are detached
        /// however many Bind calls came before.
        /// </summary>
        public void Reset() {
            while (m_BindLocker.Locked) {
                Unbind();
            }
        }

        public void SetCalcAmount() {
            isCalcAmount = true;
        }
        public void SetCalcFCAmount() {
            isCalcAmount = false;
        }

        public void SetLockFC(bool value) {
            isLockFC = value;
            flagLockFC = value;
        }

        /// <summary>
        /// If the rate locker is already held (by a unit or rate edit), isCalcAmount picks the
        /// direction. Otherwise ReCalculate holds the rate locker itself and decides by which
        /// amount locker is held, that is, which amount is being edited. With the lock box ticked,
        /// the other amount is recomputed. Unticked, the rate is recomputed when both amounts are
        /// non-zero and that side's flag is clear; otherwise the other amount is recomputed.
        /// </summary>
        private void ReCalculate() {
            if (m_LockExchangeRate.Locked && ExchangeRate != decimal.Zero) {
                if (isCalcAmount)
                    ReCalculateAmount();
                else
                    ReCalculateFCAmount();
            } else if (m_LockExchangeRate.Unlocked) {
                // Held for the whole branch so that writes to the rate made here are ignored by
                // the rate field's TextChanged handler.
                m_LockExchangeRate.Locked = true;

                if (ExchangeLock && ExchangeRate != decimal.Zero) {
                    if (m_LockAmount.Locked && m_LockAmountFC.Unlocked) {
                        ReCalculateAmount();
                    } else if (m_LockAmount.Unlocked && m_LockAmountFC.Locked) {
                        ReCalculateFCAmount();
                    }
                } else if (!ExchangeLock && ExchangeRate != decimal.Zero) {
                    if (m_LockAmount.Locked && m_LockAmountFC.Unlocked) {
                        // Example: with amount 100 and foreign amount 80, both non-zero, the
                        // amounts stay and a new rate is derived. Once an amount was zero, the
                        // flag is set and the amount is recomputed from then on until a field is
                        // left.
                        if (Amount != decimal.Zero && !m_FlagAmount) {
                            if (FCAmount != decimal.Zero) {
                                ReCalculateRate();
                            } else {
                                m_FlagAmount = true;
                                ReCalculateAmount();
                            }
                        } else {
                            m_FlagAmount = true;
                            ReCalculateAmount();
                        }
                    } else if (m_LockAmount.Unlocked && m_LockAmountFC.Locked) {
                        if (Amount != decimal.Zero && !m_FlagAmountFC) {
                            if (FCAmount != decimal.Zero) {
                                ReCalculateRate();
                            } else {
                                m_FlagAmountFC = true;
                                ReCalculateFCAmount();
                            }
                        } else {
                            m_FlagAmountFC = true;
                            ReCalculateFCAmount();
                        }
                    }
                } else if (ExchangeRate == decimal.Zero) {
                    // A zero foreign amount leaves nothing to derive a rate from, so the rate
                    // defaults to 1.
                    if (FCAmount != decimal.Zero) {
                        ReCalculateRate();
                    } else {
                        ExchangeRate = decimal.One;
                    }
                }

                m_LockExchangeRate.Locked = false;
            }
        }

        private void ReCalculateAmount() {
            decimal value = default(decimal);
            // CalcAmount returns its result through the ref argument; assigning it through Amount
            // raises AmountChanged.
            TzFormat.CalcAmount(FCAmount, ExchangeRate, Unit, isKCSwissRounded, ref value);
            Amount = value;
        }

        private void ReCalculateFCAmount() {
            // A locked zero foreign amount stays as entered, but listeners are still notified with
            // the current values.
            if (isLockFC && FCAmount == decimal.Zero) {
                Invoke_AmountChanged();
                return;
            }

            decimal value = default(decimal);
            TzFormat.CalcFCAmount(Amount, ExchangeRate, Unit, ref value);
            FCAmount = value;
        }

        private void ReCalculateRate() {
            decimal value = default(decimal);
            // The new rate is taken from CalcRate's return value.
            ExchangeRate = TzFormat.CalcRate(Amount, FCAmount, Unit, ref value);
        }

        private void Invoke_AmountChanged() {
            AmountChanged?.Invoke(Amount, FCAmount, ExchangeRate);
        }

        private void Invoke_Leave() {
            Leave?.Invoke(Amount, FCAmount, ExchangeRate);
        }

        private void m_UnitField_TextChanged(object sender, EventArgs e) {
            // With all three lockers held, ReCalculate takes its rate-locked path, so isCalcAmount
            // alone picks which amount follows the new unit. With a zero rate nothing is
            // recalculated.
            m_LockExchangeRate.Locked = true;
            m_LockAmount.Locked = true;
            m_LockAmountFC.Locked = true;
            ReCalculate();
            m_LockExchangeRate.Locked = false;
            m_LockAmount.Locked = false;
            m_LockAmountFC.Locked = false;
        }

        private void m_UnitField_Leave(object sender, EventArgs e) {
            ReCalculate();
            Invoke_Leave();
        }

        private void m_AmountField_TextChanged(object sender, EventArgs e) {
            // Holds the foreign-amount locker, then recomputes whichever of the other two fields
            // is editable. If both are editable, ReCalculate decides; if neither is, the amount
            // itself is recomputed from the foreign amount and the rate.
            if (m_LockAmount.Unlocked) {
                m_LockAmountFC.Locked = true;

                if (!m_FCAmountField.ReadOnly && !m_ExchangeRateField.ReadOnly) {
                    ReCalculate();
                } else if (!m_FCAmountField.ReadOnly) {
                    ReCalculateFCAmount();
                } else if (!m_ExchangeRateField.ReadOnly) {
                    // Held so that the rate written by ReCalculateRate is not handled again by the
                    // rate field's handler.
                    m_LockExchangeRate.Locked = true;
                    ReCalculateRate();
                    m_LockExchangeRate.Locked = false;
                } else {
                    ReCalculateAmount();
                }

                m_LockAmountFC.Locked = false;
            }
        }

        private void m_FCAmountField_TextChanged(object sender, EventArgs e) {
            if (m_LockAmountFC.Unlocked) {
                m_LockAmount.Locked = true;

                // A zero foreign amount is not converted, so Amount keeps its value. Otherwise
                // Amount is recomputed with the amount locker held.
                if (FCAmount == decimal.Zero) {
                    Invoke_AmountChanged();
                } else {
                    ReCalculateAmount();
                }

                m_LockAmount.Locked = false;
            }
        }

        private void m_ExchangeRateField_TextChanged(object sender, EventArgs e) {
            // A zero rate starts nothing here; the Leave handler later replaces it with 1.
            if (m_LockExchangeRate.Unlocked && m_ExchangeRateField.DecimalValue != decimal.Zero) {
                m_LockExchangeRate.Locked = true;
                m_LockAmount.Locked = true;
                m_LockAmountFC.Locked = true;

                // Only amount editable: Amount is recomputed. Only foreign amount editable:
                // FCAmount is recomputed. Both editable: ReCalculate decides through isCalcAmount.
                // Both read-only: the rate is derived back from the two amounts.
                if (!m_AmountField.ReadOnly && !m_FCAmountField.ReadOnly) {
                    ReCalculate();
                } else if (!m_AmountField.ReadOnly) {
                    ReCalculateAmount();
                } else if (!m_FCAmountField.ReadOnly) {
                    ReCalculateFCAmount();
                } else {
                    ReCalculateRate();
                }

                m_LockExchangeRate.Locked = false;
                m_LockAmount.Locked = false;
                m_LockAmountFC.Locked = false;
            }
        }

        private void m_ExchangeRateField_Leave(object sender, EventArgs e) {
            // The 1 is stored directly in the field. The recalculation follows the same ReadOnly
            // rules as the TextChanged handler, but only the amount lockers are held.
            if (m_ExchangeRateField.DecimalValue == decimal.Zero) {
                m_ExchangeRateField.DecimalValue = decimal.One;
            }

            m_LockAmount.Locked = true;
            m_LockAmountFC.Locked = true;

            if (!m_AmountField.ReadOnly && !m_FCAmountField.ReadOnly) {
                ReCalculate();
            } else if (!m_AmountField.ReadOnly) {
                ReCalculateAmount();
            } else if (!m_FCAmountField.ReadOnly) {
                ReCalculateFCAmount();
            } else {
                ReCalculateRate();
            }

            m_LockAmount.Locked = false;
            m_LockAmountFC.Locked = false;
            Invoke_Leave();
        }

        private void m_AmountField_Leave(object sender, EventArgs e) {
            // Leaving an amount field ends an editing pass, so the flags that made ReCalculate
            // prefer an amount over the rate are cleared.
            m_FlagAmount = false;
            m_FlagAmountFC = false;
            Invoke_Leave();
        }

        private void m_FCAmountField_Leave(object sender, EventArgs e) {
            m_FlagAmount = false;
            m_FlagAmountFC = false;

            // A zero foreign amount switches the lock back on when SetLockFC enabled it, and a
            // non-zero one clears it when SetLockFC did not.
            if (FCAmount == decimal.Zero) {
                if (flagLockFC) {
                    isLockFC = true;
                }
            } else {
                if (!flagLockFC) {
                    isLockFC = false;
                }
            }

            Invoke_Leave();
        }

        private void m_ExchangeLockField_CheckedChanged(object sender, EventArgs e) {
            // A ticked rate lock makes the rate field read-only, which changes the branch that the
            // amount and rate handlers take.
            m_ExchangeRateField.ReadOnly = m_ExchangeLockField.Checked;
        }
    }
}
