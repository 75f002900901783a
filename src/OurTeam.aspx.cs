/*
 * Builds the team listing page on first load. It fetches all active team rows through
 * Component.TeamData and splits them by the TeamType column into a 'Chairman and Editorial
 * Director' section and the remaining rows. Each part is bound to repeaters, and a section is
 * hidden when its part is empty. The remaining rows also feed two lists of distinct team types,
 * and each item of the second list gets a nested repeater bound to only that type's rows.
 * AddMetaTags then fills the page title and the master page's meta and link controls from fixed
 * text and the request URL.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using System.Web.UI.HtmlControls;
#endregion

namespace CyleVio
{
    public partial class OurTeam : System.Web.UI.Page
    {
        #region PAGE LOAD
        /// <summary>
        /// Both steps run only when the page is not posting back, so a postback neither queries the
        /// data again nor resets the meta tags.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindAllActiveTeamDataForFrontEndListing();
                AddMetaTags();
            }
        }
        #endregion

        #region USER DEFINED FUNCTIONS
        /// <summary>
        /// Reads only table 0 of the returned data set. With no rows, every section and panel is
        /// hidden. Otherwise the chairman and other-team sections are each shown or hidden by
        /// whether their filtered copy has rows.
        /// </summary>
        private void BindAllActiveTeamDataForFrontEndListing()
        {
            Component.TeamData objMD = new Component.TeamData();
            DataSet ds = objMD.SelectAllActiveTeamDataForFrontEndListing();

            #region CODE TO CONDITIONALLY BIND TEAM DATA BASED ON SPECIAL TYPE
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataView dvChairman = ds.Tables[0].DefaultView;
                // The filter value must match the stored TeamType text exactly. ToTable copies
                // just the matching rows, so later filters on the same view do not change
                // dtChairman.
                dvChairman.RowFilter = "TeamType = 'Chairman and Editorial Director'";
                DataTable dtChairman = dvChairman.ToTable();
                if (dtChairman.Rows.Count > 0)
                {
                    RptrOurTeamFristSection.DataSource = dtChairman;
                    RptrOurTeamFristSection.DataBind();
                    RptrOurTeamFristSection.Visible = true;
                    PnlOurTeamFristSection.Visible = true;
                }
                else
                {
                    RptrOurTeamFristSection.Visible = false;
                    PnlOurTeamFristSection.Visible = false;
                }
                dtChairman.Dispose();
                dtChairman.Clear();

                // DefaultView returns the same DataView as dvChairman, so setting RowFilter here replaces
                // the chairman filter rather than combining with it.
                DataView dvOtherTeam = ds.Tables[0].DefaultView;
                dvOtherTeam.RowFilter = "TeamType<>'Chairman and Editorial Director'";
                DataTable dtOtherTeam = dvOtherTeam.ToTable();
                if (dtOtherTeam.Rows.Count > 0)
                {
                    // With the non-chairman filter still in place, ToTable(true, "TeamType")
                    // yields one row per distinct type. For example, rows typed A, B, A give a
                    // two-row table A, B. Each of the two repeaters gets its own copy of this
                    // list.
                    RptrTeamType.DataSource = dvOtherTeam.ToTable(true, "TeamType");
                    RptrTeamType.DataBind();
                    RptrTeamType.Visible = true;
                    PnlTeamType.Visible = true;

                    RptrTeamType1.DataSource = dvOtherTeam.ToTable(true, "TeamType");
                    RptrTeamType1.DataBind();
                    RptrTeamType1.Visible = true;


                    // This page-level RptrOurTeamData gets every non-chairman row. The nested
                    // repeaters with the same ID found in the loop below are separate controls
                    // inside each RptrTeamType1 item.
                    RptrOurTeamData.DataSource = dtOtherTeam;
                    RptrOurTeamData.DataBind();
                    RptrOurTeamData.Visible = true;

                    #region CODE TO BIND BASED ON DYNAMIC TEAM TYPES
                    // Items exist only after the DataBind just above. Each item must hold controls
                    // with IDs hndTeamType and RptrOurTeamData; otherwise the cast gives null and
                    // the first property access on it throws.
                    foreach (System.Web.UI.WebControls.RepeaterItem ri in RptrTeamType1.Items)
                    {
                        System.Web.UI.WebControls.HiddenField hndTeamType = (System.Web.UI.WebControls.HiddenField)ri.FindControl("hndTeamType");
                        System.Web.UI.WebControls.Repeater RptrOurTeamDataOfType = (System.Web.UI.WebControls.Repeater)ri.FindControl("RptrOurTeamData");
                        // One view over dtOtherTeam is reused on every pass; each iteration overwrites the
                        // previous filter.
                        DataView dvOurTeamData = dtOtherTeam.DefaultView;
                        // Doubling each single quote keeps the value a valid string literal in the
                        // filter expression. A type such as O'Brien becomes 'O''Brien' and still
                        // matches the stored text.
                        dvOurTeamData.RowFilter = "TeamType= '" + hndTeamType.Value.Replace("'", "''") + "'";
                        DataTable dtOurTeamData = dvOurTeamData.ToTable();
                        if (dtOurTeamData.Rows.Count > 0)
                        {
                            RptrOurTeamDataOfType.Visible = true;
                            RptrOurTeamDataOfType.DataSource = dtOurTeamData;
                            RptrOurTeamDataOfType.DataBind();
                        }
                        else
                        {
                            RptrOurTeamDataOfType.Visible = false;
                        }
                        dtOurTeamData.Dispose();
                        dtOurTeamData.Clear();
                    }
                    #endregion
                }
                else
                {
                    RptrTeamType.Visible = false;
                    RptrTeamType1.Visible = false;
                    RptrOurTeamData.Visible = false;
                    PnlTeamType.Visible = false;
                }
                dtOtherTeam.Dispose();
                dtOtherTeam.Clear();
            }
            else
            {
                RptrOurTeamFristSection.Visible = false;
                PnlOurTeamFristSection.Visible = false;
                RptrTeamType.Visible = false;
                RptrTeamType1.Visible = false;
                RptrOurTeamData.Visible = false;
                PnlTeamType.Visible = false;
            }
            #endregion

            ds.Dispose();
            ds.Clear();
            objMD = null;
        }

        /// <summary>
        /// Sets the page title and fills meta and link controls that must exist in the master page
        /// under these IDs. A missing ID makes FindControl return null, and the assignment after it
        /// fails.
        /// </summary>
        private void AddMetaTags()
        {
            this.Page.Title = "Our Team | DALTAVO India";

            HtmlMeta keyword = (HtmlMeta)Master.FindControl("keywords1");
            keyword.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";

            HtmlMeta description = (HtmlMeta)Master.FindControl("description1");
            description.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta titleOG = (HtmlMeta)Master.FindControl("titleOG");
            titleOG.Content = "Our Team | DALTAVO India";

            HtmlMeta descriptionOG = (HtmlMeta)Master.FindControl("descriptionOG");
            descriptionOG.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta descriptiontwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");
            descriptiontwitter.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta titleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = "Our Team | DALTAVO India";

            HtmlLink urlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            // AbsoluteUri includes scheme, host, path and query string, so the three URL values
            // vary with any query parameters on the request.
            urlCanonical.Href = Request.Url.AbsoluteUri;

            HtmlMeta url = (HtmlMeta)Master.FindControl("url1");
            url.Content = Request.Url.AbsoluteUri;

            HtmlMeta urlOG = (HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;
        }
        #endregion
    }
}
