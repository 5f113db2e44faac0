/*
 * Reactive four-language string (En, De, Fr, It) with a Text view chosen by the application's
 * current localization code. Changing any language recomputes Text. Editing Text writes into all
 * four languages if they are equal, otherwise only into the current one. Each change re-serializes
 * the languages to camel-case JSON and pushes it through JsonChanged when it differs from Json.
 * Strings convert in as JSON or plain text, and ordering compares Text by current culture.
 */
using ReactiveUI.Fody.Helpers;
using ReactiveUI;
using System.Reactive.Subjects;
using System.Text.Json;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public partial class LocalizedString : ReactiveObject, IComparable, IComparable<LocalizedString>
{
    /// <summary>
    /// Reentrancy guard, because the two handlers change each other's inputs. While one runs, the
    /// other returns at once instead of looping.
    /// </summary>
    private bool _updating;

    private static readonly JsonSerializerOptions _jsonSerializerOptions = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// Null converts to null; otherwise the result is Text.
    /// </summary>
    public static implicit operator string(LocalizedString? value) => value?.ToString()!;


    /// <summary>
    /// Goes through Deserialize: a JSON object fills the languages, and other text is copied into
    /// all four.
    /// </summary>
    public static implicit operator LocalizedString(string? value)
    {
        var localizedString = new LocalizedString();
        localizedString.Deserialize(value);
        return localizedString;
    }

    /// <summary>
    /// Puts the same value into all four languages.
    /// </summary>
    public static LocalizedString CreateFrom(string? value) => new LocalizedString(value, value, value, value);
    public static LocalizedString CreateFrom(LocalizedString value) => new LocalizedString(value.En, value.De, value.Fr, value.It);
    public static LocalizedString CreateFrom(LocalizedStringDto value) => new LocalizedString(value.En, value.De, value.Fr, value.It);

    public bool IsEmpty => string.IsNullOrEmpty(En) &&
                           string.IsNullOrEmpty(De) &&
                           string.IsNullOrEmpty(Fr) &&
                           string.IsNullOrEmpty(It);

    /// <summary>
    /// Resolved on every use. Text is recomputed only when a language changes, not when the
    /// localization itself changes.
    /// </summary>
    private string CurrentLocalizationCode => this.GetRequiredService<IApplicationContext>().CurrentLocalization.Code;

    [Reactive]
    public string? Text { get; set; }

    [Reactive] 
    public string? En { get; set; }
    [Reactive] 
    public string? De { get; set; }
    [Reactive] 
    public string? Fr { get; set; }
    [Reactive] 
    public string? It { get; set; }

    /// <summary>
    /// Already set after construction, because WhenAnyValue emits the current languages as soon as
    /// it is subscribed.
    /// </summary>
    public string Json { get; private set; }
    public Subject<string> JsonChanged { get; }

    private void HandleJson()
    {
        var newJson = Serialize();
        if (newJson != Json)
        {
            Json = newJson;
            JsonChanged.OnNext(newJson);
        }    
    }

    public LocalizedString() : this(string.Empty)
    {

    }

    public LocalizedString(string? value) : this(value, value, value, value)
    { 
    
    } 

    /// <summary>
    /// Text follows the languages and the current localization; an edit of Text is written back
    /// into the languages.
    /// </summary>
    public LocalizedString(string? en, string? de, string? fr, string? it)
    {
        JsonChanged = new Subject<string>();
        En = en;
        De = de;
        Fr = fr;
        It = it;
        // The language subscription comes first so Text is computed from the languages. The Text
        // subscription then emits that Text, and SetText writes it back unchanged.
        this.WhenAnyValue(x => x.En, x => x.De, x => x.Fr, x => x.It).Subscribe(HandleTextChanged);
        this.WhenAnyValue(x => x.Text).Subscribe(HandleTextValueChanged);
    }
 
    public void Clear()
    {
        En = string.Empty;
        De = string.Empty;
        Fr = string.Empty;
        It = string.Empty;
    }

    public void CopyFrom<T>(T? value) 
    {
        if (value is string valueString)
        {
            En = De = Fr = It = valueString;
        }
        else
        {
            // For a non-string value, properties named En, De, Fr and It are read, with
            // string.Empty passed as the fallback.
            En = value.GetObjectProperty<string>("En", string.Empty);
            De = value.GetObjectProperty<string>("De", string.Empty);
            Fr = value.GetObjectProperty<string>("Fr", string.Empty);
            It = value.GetObjectProperty<string>("It", string.Empty);
        }
    }

    public void CloneFrom<T>(T? value)
    {
        if (value is string valueString)
        {
            En = De = Fr = It = valueString;
        }
        else
        {
            // Same as CopyFrom, but ReportingLocalization.Suffix_Clone is appended to each
            // language.
            En = $"{value.GetObjectProperty<string>("En", string.Empty)}{ReportingLocalization.Suffix_Clone}";
            De = $"{value.GetObjectProperty<string>("De", string.Empty)}{ReportingLocalization.Suffix_Clone}";
            Fr = $"{value.GetObjectProperty<string>("Fr", string.Empty)}{ReportingLocalization.Suffix_Clone}";
            It = $"{value.GetObjectProperty<string>("It", string.Empty)}{ReportingLocalization.Suffix_Clone}";
        }
    }

    public LocalizedStringDto ToDto() => new LocalizedStringDto(De, En, Fr, It);

    /// <summary>
    /// Any code other than en, de, fr or it throws ArgumentException.
    /// </summary>
    private string? GetText()
        => CurrentLocalizationCode switch
        {
            "en" => En,
            "de" => De,
            "fr" => Fr,
            "it" => It,
            _ => throw new ArgumentException("Unsupported language code")
        };

    private void SetText(string? value)
    {
        // If all four are "Hello" and Text becomes "Hallo", all four become "Hallo". If En is
        // "Hello", De is "Hallo" and the code is "de", only De changes.
        if (En == De && De == Fr && Fr == It)
        {
            En = value;
            De = value;
            Fr = value;
            It = value;
        }
        else
        {
            switch (CurrentLocalizationCode)
            {
                case "en":
                    En = value;
                    break;
                case "de":
                    De = value;
                    break;
                case "fr":
                    Fr = value; break;
                case "it":
                    It = value;
                    break;
                default:
                    throw new ArgumentException("Unsupported language code");
            }
        }
    }

    private void HandleTextChanged((string? En, string? De, string? Fr, string? It) _)
    {
        if (_updating)
            return;
        _updating = true;

        // Text is set while _updating is true, so HandleTextValueChanged ignores the notification
        // this causes.
        Text = GetText();
        HandleJson();

        _updating = false;
    }

    private void HandleTextValueChanged(string? text)
    {
        if (_updating)
            return;
        _updating = true;

        SetText(text);
        HandleJson();

        _updating = false;
    }

    public override string ToString() => Text;

    public string? Serialize()
     => JsonSerializer.Serialize(ToDto(), _jsonSerializerOptions);
    /// <summary>
    /// Only text starting with "{" and ending with "}" is tried as JSON. A parse exception or a
    /// null result falls through to a plain copy, so "Hi" puts "Hi" into all four languages.
    /// </summary>
    public void Deserialize(string json)
    {
        try
        {
            if (!string.IsNullOrEmpty(json))
            {
                if (json.StartsWith("{") && json.EndsWith("}"))
                {
                    var localizedDto = JsonSerializer.Deserialize<LocalizedStringDto>(json, _jsonSerializerOptions);
                    if (localizedDto != null)
                    {
                        CopyFrom(localizedDto);
                        return;
                    }    
                }
            }
        }
        catch { }
        CopyFrom(json);
    }

    public int CompareTo(object? obj)
    {
        // Reference equality returns 0, null sorts first, and a non-LocalizedString throws.
        if (this == obj) return 0;
        if (obj == null) return 1;
        var other = obj as LocalizedString;
        if (other == null)
            throw new ArgumentException("Object must be of type LocalizedString.", nameof(obj));
        return CompareTo(other);
    }

    public int CompareTo(LocalizedString? other)
    {
        if (this == other) return 0;
        if (other == null) return 1;
        // A null Text compares as an empty string.
        return StringComparer.CurrentCulture.Compare(Text ?? string.Empty, other.Text ?? string.Empty);
    }
}
