namespace PelriDor {
    
    partial class CurrencyCalculator {
        private void InitializeComponent() {
        }
    }
}
