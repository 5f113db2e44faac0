using System.Reactive.Linq;
using ReactiveUI; // for WhenAnyValue, RaiseAndSetIfChanged, ToProperty
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// View Model für die Verwaltung von lokalisierten Strings.
/// </summary>
public class LocalizedStringViewModel : ViewModelBase
{
    /// <summary>
    /// Stays true as long as any one of the four languages is blank, not only when all are.
    /// </summary>
    private readonly ObservableAsPropertyHelper<bool> _isEmpty;

    /// <summary>
    /// Indicates whether at least one of the localized values is empty.
    /// </summary>
    public bool IsEmpty => _isEmpty.Value;

    /// <summary>
    /// Gets or sets the value in English.
    /// </summary>
    [Reactive]
    public string EnValue { get; set; }

    /// <summary>
    /// Gets or sets the value in German.
    /// </summary>
    [Reactive]
    public string DeValue { get; set; }

    /// <summary>
    /// Gets or sets the value in French.
    /// </summary>
    [Reactive]
    public string FrValue { get; set; }

    /// <summary>
    /// Gets or sets the value in Italian.
    /// </summary>
    [Reactive]
    public string ItValue { get; set; }

    /// <summary>
    /// Creates a new LocalizedStringViewModel with empty values.
    /// </summary>
    public LocalizedStringViewModel()
    {
        // Starts every language as empty rather than null, so IsEmpty starts true.
        EnValue = string.Empty;
        DeValue = string.Empty;
        FrValue = string.Empty;
        ItValue = string.Empty;

        // Recomputes on each change of any of the four values; whitespace-only text counts as
        // empty, so "  " in FrValue alone makes IsEmpty true.
        _isEmpty = this.WhenAnyValue(x => x.EnValue, x => x.DeValue, x => x.FrValue, x => x.ItValue)
            .Select(_ =>
                string.IsNullOrWhiteSpace(EnValue) ||
                string.IsNullOrWhiteSpace(DeValue) ||
                string.IsNullOrWhiteSpace(FrValue) ||
                string.IsNullOrWhiteSpace(ItValue)).ToProperty(this, x => x.IsEmpty);
    }

    /// <summary>
    /// Converts the LocalizedStringViewModel to a LocalizedStringDto.
    /// </summary>
    /// <returns>A LocalizedStringDto containing the localized strings.</returns>
    public LocalizedStringDto ToDto() => new(DeValue, EnValue, FrValue, ItValue);

    /// <summary>
    /// Sets the localized values of the LocalizedStringViewModel object based on the values of the LocalizedStringDto object.
    /// </summary>
    /// <param name="dto">The LocalizedStringDto object.</param>
    public void FromDto(LocalizedStringDto dto)
    {
        // Each assignment raises its own change, so IsEmpty is recomputed up to four times while
        // loading a DTO.
        EnValue = dto.En;
        DeValue = dto.De;
        FrValue = dto.Fr;
        ItValue = dto.It;
    }

    /// <summary>
    /// Creates a LocalizedStringViewModel from the specified LocalizedStringDto.
    /// </summary>
    /// <param name="dto">The LocalizedStringDto to create the LocalizedStringViewModel from.</param>
    /// <returns>The created LocalizedStringViewModel.</returns>
    public static LocalizedStringViewModel CreateFromDto(LocalizedStringDto dto)
    {
        LocalizedStringViewModel localizedStringViewModel = new();
        localizedStringViewModel.FromDto(dto);
        return localizedStringViewModel;
    }

    /// <summary>
    /// Returns the value for the current localization.
    /// </summary>
    /// <returns>The localized value.</returns>
    public override string ToString()
    {
        // Only the four codes are handled; any other current localization makes ToString throw
        // instead of falling back to a language.
        string result = Context.CurrentLocalization.Code switch
        {
            "en" => EnValue,
            "de" => DeValue,
            "fr" => FrValue,
            "it" => ItValue,
            _ => throw new NotImplementedException()
        };
        return result;
    }
}
