/*
 * Holds the process-wide current UI schema, builds it from a palette manager and replaces it when
 * Type changes. Initialization must happen once, before ApplySchema or any Type change. Each
 * applied schema raises SchemaChanged with no arguments, so listeners must read Current to get it.
 */
using System;
using Obbenix.Fa.UI.Abstractions;

namespace PelriDor;


public static class SchemaManager
{
  public delegate void SchemaChangedEventHandler();
  public static event SchemaChangedEventHandler? SchemaChanged;

  private static UISchemaType _schemaType;
  private static UISchema m_Schema;
  private static IPaletteManager? _paletteManager;

  public static UISchema Current
  {
    get
    {
      // Reading Current before any setup initializes with a NullPaletteManager and the default
      // schema. After that, a call to Inititialize throws because a manager is already stored.
      if (m_Schema == null)
      {
        Inititialize(new NullPaletteManager());
      }

      return m_Schema;
    }
  }

  public static T ApplySchema<T>(T schema) where T : UISchema
  {
    if (_paletteManager == null)
    {
      throw new InvalidOperationException("Palette manager is not initialized.");
    }

    m_Schema = schema;
    OnSchemaChanged();

    return schema;
  }

  public static void Inititialize(IPaletteManager paletteManager)
  {
    if (_paletteManager != null)
    {
      throw new InvalidOperationException("Palette manager is already initialized.");
    }

    // The manager is stored before the default schema is applied, because ApplySchema throws while
    // it is null.
    _paletteManager = paletteManager;
    _schemaType = UISchemaType.Default;
    ApplyDefaultSchema(_paletteManager);
  }

  public static void OnSchemaChanged()
  {
    SchemaChanged?.Invoke();
  }

  private static void ApplyDefaultSchema(IPaletteManager _paletteManager)
  {
    ApplySchema(new Outlook2003Schema(_paletteManager));
  }

  public static UISchemaType Type
  {
    get
    {
      return _schemaType;
    }
    set
    {
      // Setting the same value does nothing: no new schema is built and no event fires.
      if (_schemaType != value)
      {
        if (_paletteManager == null)
        {
          throw new InvalidOperationException("Palette manager is not initialized.");
        }

        _schemaType = value;

        switch (value)
        {
          case UISchemaType.Outlook2003:
            ApplySchema(new Outlook2003Schema(_paletteManager));
            break;
          case UISchemaType.Silver:
            ApplySchema(new SilverSchema(_paletteManager));
            break;
          case UISchemaType.Light:
            ApplySchema(new LightSchema(_paletteManager));
            break;
          case UISchemaType.Dark:
            ApplySchema(new DarkSchema(_paletteManager));
            break;
          // UISchemaType.Default and any value not listed above fall back to Outlook2003Schema.
          default:
            ApplyDefaultSchema(_paletteManager);
            break;
        }
      }
    }
  }
}
