/*
 * Extends the client tool-strip combo with two sentinel entries, Custom (ID int.MinValue) and All
 * (ID int.MaxValue), appended to the list when IsMultiClient is set. Selecting All marks every
 * client visible, selecting a single client leaves only that client visible, and Custom leaves
 * visibility as it is. ShowClients opens a selection dialog over the same Clients list. It then
 * selects a single client or Custom, based on the IsVisible flags.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using DradaVel;

using IxtaVik;

namespace TelbeNix
{
    public class TzMultiClientToolStripComboBox : TzClientToolStripComboBox
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCustom
        {
            get
            {
                if (this.SelectedItem is Client && (this.SelectedItem as Client).ID == int.MinValue)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // Assigning either true or false selects the Custom entry, because the value is
                // not read. lastIndex records its position so a cancelled dialog can return to it.
                this._eventLocker.Lock();
                foreach (Client c in this.Items)
                    if (c.ID == int.MinValue)
                    {
                        this.lastIndex = Items.IndexOf(c);
                        this.SelectedItem = c;
                        break;
                    }
                this._eventLocker.Unlock();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAll
        {
            get
            {
                if (this.SelectedItem is Client && (this.SelectedItem as Client).ID == int.MaxValue)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // Same pattern as IsCustom, for the All entry.
                this._eventLocker.Lock();
                foreach (Client c in this.Items)
                    if (c.ID == int.MaxValue)
                    {
                        this.lastIndex = Items.IndexOf(c);
                        this.SelectedItem = c;
                        break;
                    }
                this._eventLocker.Unlock();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean IsMultiClient { get; set; } = true;

        protected override void ProcessClients(List<Client> clients)
        {
            base.ProcessClients(clients);
            // The sentinels are added after the base has processed the list, so they come after
            // the real clients.
            if (this.IsMultiClient)
            {
                Client c = new Client();
                c.ID = int.MinValue;
                c.Name = TzLocalization.Localize("ID_CUSTOM");
                clients.Add(c);
                c = new Client();
                c.ID = int.MaxValue;
                c.Name = TzLocalization.Localize("ID_ALL");
                clients.Add(c);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            object o = this.SelectedItem;
            if (o is Client)
            {
                Client c = o as Client;
                // Custom (int.MinValue) skips both branches, so visibility is left unchanged. The
                // base handler runs in every case.
                if (c.ID != int.MinValue)
                {
                    if (c.ID == int.MaxValue)
                    {
                        foreach (Client c0 in this.Clients)
                            c0[TzClientFrnFilter.IsVisible].Value = true;
                    }
                    else
                    {
                        foreach (Client c0 in this.Clients)
                            c0[TzClientFrnFilter.IsVisible].Value = false;
                        c[TzClientFrnFilter.IsVisible].Value = true;
                    }
                }
            }
            base.OnSelectedIndexChanged(e);
        }

        public void ShowClients()
        {
            using (TzFormClientSelection dlg = new TzFormClientSelection())
            {
                dlg.FillData(this.Clients);
                if (dlg.ShowDialog(this.Parent) != DialogResult.OK)
                {
                    // On cancel, a remembered index restores the previous selection. Without one,
                    // the code goes on to evaluate the result as it does after OK.
                    if (this.lastIndex >= 0)
                    {
                        this.SelectedIndex = this.lastIndex;
                        return;
                    }
                }

                // For example, if exactly one client has IsVisible set, that client is selected
                // directly; if three do, Custom is selected instead.
                if ((from c in this.Clients where c[TzClientFrnFilter.IsVisible].BooleanValue select c).Count()==1)
                {
                    this.SelectedItem = this.Clients.Find(c => c[TzClientFrnFilter.IsVisible].BooleanValue);
                    return;
                }
                // OnSelectedIndexChanged is then called directly. For Custom it leaves visibility
                // as it is and only runs the base handler.
                IsCustom = true;
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }
    }
}
