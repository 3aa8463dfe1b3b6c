/*
 * Adds sort state to the base grid settings: Save copies the team grid's sort column and order
 * before the base save, and Load reapplies them after the base load.
 */
using System;

namespace DocToHelpUI
{
    public class D2HTeamGridSettings : D2HGridSettings
    {
        public D2HTeamGridSettings(D2HTeamGrid grid, string key)
            : base(grid, key)
        {
        }

        override public void Load()
        {
            base.Load();

            //-- apply sorting
            try
            {
                // A null or empty column skips sorting, and sort failures are swallowed.
                if ( !string.IsNullOrEmpty(this.SortColumn) )
                {
                    ((D2HTeamGrid)_grid).Sort((C1.Win.C1FlexGrid.SortFlags)this.SortDirection, this.SortColumn);
                }
            }
            catch
            {
            }
            finally
            {
            }
        }

        override public void Save()
        {
            //-- persist sorting
            try
            {
                this.SortColumn = ((D2HTeamGrid)_grid).SortColumn;
                // Stored as an int, then cast back to SortFlags in Load.
                this.SortDirection = (int)((D2HTeamGrid)_grid).SortOrder;
            }
            catch
            {
            }
            finally
            {
            }

            base.Save();
        }
    }
}
