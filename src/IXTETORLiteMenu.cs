/*
 * Builds a fixed menu tree for the main form and turns each leaf click into one event,
 * evtMenuClicked, whose MenuEventArgs carries a command name string. The constructor creates the
 * MenuItem objects and links them under a single top-level item titled "MVMP". It then sets each
 * item's Text and attaches a private click handler. Each handler makes a fresh MenuEventArgs,
 * writes a literal command name and raises the event with the clicked item as sender, so the
 * subscriber decides what to open by comparing that string. DisableMenuForOffline and
 * EnableMenuForOnline set Enabled on the same nine items, to false and to true respectively.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Signature for evtMenuClicked subscribers; the handlers in IXTETORLiteMenu pass the clicked
/// MenuItem through as sender and the command name inside e.
/// </summary>
public delegate void MenuClickEventHandler(object sender, MenuEventArgs e);

/// <summary>
/// Event data holding only the command name, as a public field that subscribers read directly as
/// e.sMenuName.
/// </summary>
public class MenuEventArgs : EventArgs
{
    /// <summary>
    /// Every raising handler below overwrites this default before raising, so "MenuName" reaches a
    /// subscriber only from code that raises the event without setting the field.
    /// </summary>
    public string sMenuName = "MenuName";
}

namespace SOLRILIN
{
    /// <summary>
    /// A MainMenu whose single top-level entry holds the commands; attach it to a form and
    /// subscribe to evtMenuClicked before the user can click anything.
    /// </summary>
    public class IXTETORLiteMenu : MainMenu
    {
        /// <summary>
        /// The only item added directly to this MainMenu's MenuItems; every other item shown on
        /// screen is a descendant of it.
        /// </summary>
        private MenuItem mnuItemIXTETORLite;
        private MenuItem mnuItemMarket;
        private MenuItem mnuItemMarketWatch;
        private MenuItem mnuItemSettings;
        private MenuItem menuSymbolLookup;
        private MenuItem mnuItemAbout;
        private MenuItem mnuItemLogOff;
        private MenuItem mnuItemIndexInfo;
        private MenuItem mnuItemTickerNews;
        private MenuItem mnuItemGetQuotes;
        private MenuItem mnuItemMutualFund;
        private MenuItem mnuItemNAV;
        private MenuItem mnuItemNewFund;
        private MenuItem mnuItemIPO;
        private MenuItem mnuItemPMS;
        private MenuItem mnuItemAddPMS;
        private MenuItem mnuItemViewPMS;
        private MenuItem mnuItemModifyPMS;
        private MenuItem mnuItemPriceAlerts;
        private MenuItem mnuItemPriceAlertsList;
        private MenuItem mnuItemTopGainersLosers;
        private MenuItem mnuItemVolumeToppersShockers;
        private MenuItem mnuItemPriceAlertsLog;
        private MenuItem mnuItemProfile;
        private MenuItem mnuItemAdminMessages;
        private MenuItem mnuItemMarketInfo;
        private MenuItem mnuItemBSE30;
        private MenuItem mnuItemNifty50;
        private MenuItem mnuItemWorldIndices;
        private MenuItem mnuItemTools;
        private MenuItem mnuItemParityCalc;
        private MenuItem mnuItemInsurance;

        private MenuItem mnuItemPreferences;
        /// <summary>
        /// The click handlers raise this with a direct call and no null check, so at least one
        /// subscriber must be attached before any menu item is clicked, or the call throws
        /// NullReferenceException.
        /// </summary>
        public event MenuClickEventHandler evtMenuClicked;

        /// <summary>
        /// Works in three stages: construct the MenuItem objects, link them into the tree, then set
        /// Text and hook Click. Linking only needs the objects to exist, so an item's Text can be
        /// assigned after it has already been added to its parent.
        /// </summary>
        public IXTETORLiteMenu()
        {
            mnuItemIXTETORLite = new MenuItem();
            mnuItemMarket = new MenuItem();
            mnuItemMarketWatch = new MenuItem();
            mnuItemSettings = new MenuItem();
            mnuItemLogOff = new MenuItem();
            menuSymbolLookup = new MenuItem();
            mnuItemAbout = new MenuItem();

            mnuItemIndexInfo = new MenuItem();

            mnuItemTickerNews = new MenuItem();

            mnuItemGetQuotes = new MenuItem();

            mnuItemMutualFund = new MenuItem();

            mnuItemNAV = new MenuItem();

            mnuItemNewFund = new MenuItem();

            mnuItemIPO = new MenuItem();

            mnuItemPriceAlerts = new MenuItem();

            mnuItemPriceAlertsList = new MenuItem();
            mnuItemPriceAlertsLog = new MenuItem();

            mnuItemProfile = new MenuItem();

            mnuItemTopGainersLosers = new MenuItem();

            mnuItemVolumeToppersShockers = new MenuItem();

            mnuItemPMS = new MenuItem();
            mnuItemViewPMS = new MenuItem();
            mnuItemAddPMS = new MenuItem();

            mnuItemAdminMessages = new MenuItem();

            mnuItemMarketInfo = new MenuItem();

            mnuItemBSE30 = new MenuItem();
            mnuItemNifty50 = new MenuItem();
            mnuItemWorldIndices = new MenuItem();

            mnuItemTools = new MenuItem();
            mnuItemParityCalc = new MenuItem();

            mnuItemInsurance = new MenuItem();

            mnuItemPreferences = new MenuItem();

            // The order of the Add calls fixes the on-screen order: under MVMP the entries appear
            // as Market, Market Info, Tools, IPO, Mutual Fund, Insurance, TickerNews, and Exit
            // last.
            this.MenuItems.Add(mnuItemIXTETORLite);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemMarket);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemMarketInfo);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemTools);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemIPO);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemMutualFund);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemInsurance);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemTickerNews);
            mnuItemIXTETORLite.MenuItems.Add(mnuItemLogOff);

            mnuItemIXTETORLite.Text = "MVMP";
            // The top-level handler is empty; opening this item only shows its submenu and raises
            // no event.
            mnuItemIXTETORLite.Click += new EventHandler(mnuItemIXTETORLite_Click);

            // Market holds Market Watch followed by Profile.
            mnuItemMarket.MenuItems.Add(mnuItemMarketWatch);
            mnuItemMarket.MenuItems.Add(mnuItemProfile);


            mnuItemMarket.Text = "Market";

            mnuItemMarketInfo.Text = "Market Info";
            // Market Info lists seven entries in this order: Index Info, Top Gainers Losers,
            // Volume Info, BSE 30, Nifty 50, Admin Messages, World Indices.
            mnuItemMarketInfo.MenuItems.Add(mnuItemIndexInfo);
            mnuItemMarketInfo.MenuItems.Add(mnuItemTopGainersLosers);
            mnuItemMarketInfo.MenuItems.Add(mnuItemVolumeToppersShockers);

            mnuItemMarketInfo.MenuItems.Add(mnuItemBSE30);
            mnuItemMarketInfo.MenuItems.Add(mnuItemNifty50);
            mnuItemMarketInfo.MenuItems.Add(mnuItemAdminMessages);
            mnuItemMarketInfo.MenuItems.Add(mnuItemWorldIndices);

            mnuItemBSE30.Text = "BSE 30";
            mnuItemBSE30.Click += new EventHandler(mnuItemBSE30_Click);

            mnuItemNifty50.Text = "Nifty 50";
            mnuItemNifty50.Click += new EventHandler(mnuItemNifty50_Click);

            mnuItemIPO.Text = "IPO";

            mnuItemWorldIndices.Text = "World Indices";
            mnuItemWorldIndices.Click += new EventHandler(mnuItemWorldIndices_Click);

            mnuItemTools.Text = "Tools";
            mnuItemParityCalc.Text = "Parity Calc";
            mnuItemParityCalc.Click += new EventHandler(mnuItemParityCalc_Click);

            // Tools holds Alerts, Alerts History, Parity Calc, the PMS submenu and Preferences, in
            // that order; PMS gets its own children further down.
            mnuItemTools.MenuItems.Add(mnuItemPriceAlertsList);
            mnuItemTools.MenuItems.Add(mnuItemPriceAlertsLog);
            mnuItemTools.MenuItems.Add(mnuItemParityCalc);

            mnuItemTools.MenuItems.Add(mnuItemPMS);

            mnuItemTools.MenuItems.Add(mnuItemPreferences);

            // IPO's Text is set above and its handler here; the split changes nothing because
            // neither step depends on the other.
            mnuItemIPO.Click += new EventHandler(mnuItemIPO_Click);

            mnuItemMutualFund.Text = "Mutual Fund";
            mnuItemMutualFund.Click += new EventHandler(mnuItemMutualFund_Click);


            mnuItemInsurance.Text = "Insurance";
            mnuItemInsurance.Click += new EventHandler(mnuItemInsurance_Click);

            mnuItemPreferences.Text = "Preferences";
            mnuItemPreferences.Click += new EventHandler(mnuItemPreferences_Click);

            mnuItemPMS.Text = "PMS";
            mnuItemViewPMS.Text = "Portfolio";
            mnuItemAddPMS.Text = "Add to Portfolio";
            // PMS is a submenu holding Portfolio and Add to Portfolio; PMS itself gets no Click
            // handler, so only its two children raise events.
            mnuItemPMS.MenuItems.Add(mnuItemViewPMS);
            mnuItemViewPMS.Click += new EventHandler(mnuItemViewPMS_Click);

            mnuItemPMS.MenuItems.Add(mnuItemAddPMS);
            mnuItemAddPMS.Click += new EventHandler(mnuItemAddPMS_Click);

            mnuItemMarketWatch.Text = "Market Watch";
            mnuItemMarketWatch.Click += new EventHandler(mnuItemMarketWatch_Click);

            mnuItemIndexInfo.Text = "Index Info";
            mnuItemIndexInfo.Click += new EventHandler(mnuItemIndexInfo_Click);

            mnuItemTickerNews.Text = "TickerNews";
            mnuItemTickerNews.Click += new EventHandler(mnuItemTickerNews_Click);

            mnuItemAdminMessages.Text = "Admin Messages";
            mnuItemAdminMessages.Click += new EventHandler(mnuItemAdminMessages_Click);

            mnuItemTopGainersLosers.Text = "Top Gainers Losers";
            mnuItemTopGainersLosers.Click += new EventHandler(mnuItemTopGainersLosers_Click);

            // The displayed text "Volume Info" is also the name raised, whatever the field is
            // called.
            mnuItemVolumeToppersShockers.Text = "Volume Info";
            mnuItemVolumeToppersShockers.Click += new EventHandler(mnuItemVolumeToppersShockers_Click);

            mnuItemProfile.Text = "Profile";
            mnuItemProfile.Click += new EventHandler(mnuItemProfile_Click);

            mnuItemPriceAlertsList.Text = "Alerts";
            mnuItemPriceAlertsList.Click += new EventHandler(mnuItemPriceAlertList_Click);

            mnuItemPriceAlertsLog.Text = "Alerts History";
            mnuItemPriceAlertsLog.Click += new EventHandler(mnuItemPriceAlertsLog_Click);

            mnuItemSettings.Text = "Settings";
            mnuItemSettings.Click += new EventHandler(mnuItemSettings_Click);

            // The item shown as "Exit" raises the name "Exit"; subscribers must match that string,
            // not the field name.
            mnuItemLogOff.Text = "Exit";
            mnuItemLogOff.Click += new EventHandler(mnuItemLogOff_Click);

            menuSymbolLookup.Text = "Symbol Lookup";
            menuSymbolLookup.Click += new EventHandler(menuSymbolLookup_Click);

            mnuItemAbout.Text = "About";
            mnuItemAbout.Click += new EventHandler(mnuItemAbout_Click);
        }

        /// <summary>
        /// The only handler with a guard. When Utilities.CheckPrivilege returns false, it shows an
        /// alert titled "MVMP" and returns without raising evtMenuClicked, so subscribers never
        /// receive "Parity Calc" in that case.
        /// </summary>
        private void mnuItemParityCalc_Click(object sender, EventArgs e)
        {
            if (!Utilities.CheckPrivilege())
            {
                AppConstants.ShowAlert("You don't have privilege for this service", "MVMP");
                return;
            }
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Parity Calc";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// Same pattern as the other handlers: a new MenuEventArgs per click, a literal name, then
        /// a raise with the original sender; the literal must match what the subscriber compares
        /// against.
        /// </summary>
        private void mnuItemIPO_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "IPO";

            this.evtMenuClicked(sender, mea);
        }

         private void mnuItemWorldIndices_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "World Indices";

            this.evtMenuClicked(sender, mea);
        }

         private void mnuItemBSE30_Click(object sender, EventArgs e)
         {
             MenuEventArgs mea = new MenuEventArgs();
             mea.sMenuName = "BSE 30";

             this.evtMenuClicked(sender, mea);
         }

         private void mnuItemNifty50_Click(object sender, EventArgs e)
         {
             MenuEventArgs mea = new MenuEventArgs();
             mea.sMenuName = "Nifty 50";

             this.evtMenuClicked(sender, mea);
         }



        /// <summary>
        /// Raises "Portfolio", matching the item's displayed text.
        /// </summary>
        private void mnuItemViewPMS_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Portfolio";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// Raises "Add PMS", which differs from the displayed text "Add to Portfolio"; a subscriber
        /// must compare against "Add PMS" to handle this item.
        /// </summary>
        private void mnuItemAddPMS_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Add PMS";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemProfile_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Profile";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// The raised name is "Alerts", the item's displayed text, not the handler's name.
        /// </summary>
        private void mnuItemPriceAlertList_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Alerts";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemMutualFund_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Mutual Fund";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemMarketWatch_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Market Watch";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemIndexInfo_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Index Info";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemTopGainersLosers_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Top Gainers Losers";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemVolumeToppersShockers_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Volume Info";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// "TickerNews" has no space, both here and in the item's Text, so the subscriber's
        /// comparison must omit the space too.
        /// </summary>
        private void mnuItemTickerNews_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "TickerNews";

            this.evtMenuClicked(sender, mea);
        }




        private void mnuItemAdminMessages_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Admin Messages";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// Raises "Select Scrip", a name unlike any Text assigned in the constructor.
        /// </summary>
        private void mnuItemGetQuotes_Click(object sender, EventArgs e)
        {

            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Select Scrip";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemIXTETORLite_Click(object sender, EventArgs e)
        {
        }

        private void mnuItemInsurance_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Insurance";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemPreferences_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Preferences";

            this.evtMenuClicked(sender, mea);
        }

        private void menuSymbolLookup_Click(object sender, EventArgs e)
        {

            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Symbol Lookup";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemSettings_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Settings";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemHelp_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Help";

            this.evtMenuClicked(sender, mea);
        }

        private void mnuItemAbout_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "About";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// Raises "Exit" for mnuItemLogOff; what exiting does is left to the subscriber.
        /// </summary>
        private void mnuItemLogOff_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Exit";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// Raises "Alerts History", matching the item's displayed text.
        /// </summary>
        private void mnuItemPriceAlertsLog_Click(object sender, EventArgs e)
        {
            MenuEventArgs mea = new MenuEventArgs();
            mea.sMenuName = "Alerts History";

            this.evtMenuClicked(sender, mea);
        }

        /// <summary>
        /// Sets Enabled to false on nine items: the submenu parents Market, Market Info and Tools,
        /// plus IPO, Mutual Fund, TickerNews, Admin Messages, Exit and mnuItemPriceAlerts.
        /// Insurance and the top-level MVMP item are not touched and keep their state.
        /// </summary>
        public void DisableMenuForOffline()
        {
            mnuItemMarket.Enabled = false;
            mnuItemMarketInfo.Enabled = false;
            mnuItemIPO.Enabled = false;
            mnuItemMutualFund.Enabled = false;
            mnuItemPriceAlerts.Enabled = false;
            mnuItemTickerNews.Enabled = false;
            mnuItemAdminMessages.Enabled = false;
            mnuItemLogOff.Enabled = false;
            mnuItemTools.Enabled = false;
        }

        /// <summary>
        /// Reverses DisableMenuForOffline by setting Enabled to true on the same nine items; an
        /// item added to one list needs adding to the other, or it stays in the wrong state after
        /// switching back.
        /// </summary>
        public void EnableMenuForOnline()
        {
            mnuItemMarket.Enabled = true;
            mnuItemMarketInfo.Enabled = true;
            mnuItemIPO.Enabled = true;
            mnuItemMutualFund.Enabled = true;
            mnuItemPriceAlerts.Enabled = true;
            mnuItemTickerNews.Enabled = true;
            mnuItemAdminMessages.Enabled = true;
            mnuItemLogOff.Enabled = true;
            mnuItemTools.Enabled = true;
        }
    }
}
