// Usings that many files of this part lean on without writing them.
global using System.Reactive;
global using System.Reactive.Disposables;
global using ReactiveUI;
global using ReactiveUI.Fody.Helpers;
global using FCA = Obbenix.Fa.Client.Framework.Framework.LegacyServices;
global using CoaTreeItemType = Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas.CoaTreeItemType;
global using DataViewTypes = Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
global using Obbenix.Fa.Client.Framework.DI;
