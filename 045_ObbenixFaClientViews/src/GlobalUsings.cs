// Usings that many files of this part lean on without writing them.
global using System.ComponentModel;
global using System.Drawing;
global using System.Windows.Forms;
global using System.Reactive.Disposables;
global using ReactiveUI;
global using DevExpress.XtraEditors;
global using Obbenix.Fa.Client.Framework.Framework.Navigations;
global using Obbenix.Fa.Client.Framework.Framework.Messages;
global using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
global using DevExpress.XtraBars.Docking2010;
global using DevExpress.XtraBars.Docking2010.Views;
global using Obbenix.Fa.Client.Views.Common.Controls;
