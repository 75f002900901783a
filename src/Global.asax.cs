/*
 * Maps the site's friendly URLs to Web Forms pages once, when the application starts, by filling
 * the shared RouteTable.Routes collection. Routing checks routes in the order they were added and
 * uses the first match, so the order below matters: bypass rules for handlers and static files
 * come first, then the LordeRex admin pages, then the public pages, and last a one-segment
 * catch-all. Route parameters such as the paper category and title are read by the target pages
 * from their RouteData. The other application and session event handlers are empty.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Routing;

namespace CyleVio
{
    public class Global : System.Web.HttpApplication
    {

        /// <summary>
        /// Runs once per application domain, before the first request is served, so the route table
        /// is built a single time and then shared by every request.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            RegisterRoutes(RouteTable.Routes);
        }



        /// <summary>
        /// Each MapPageRoute call passes an empty route name. Empty names are not stored in the
        /// named-route map, so the many entries do not clash, but none of these routes can be
        /// looked up by name to generate URLs.
        /// </summary>
        private static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handlers, such as WebResource.axd with any trailing path, stop
            // routing here and go to the handlers registered in configuration instead of being
            // matched to a page.
            routes.Add(new Route("{resource}.axd/{*pathInfo}", new StopRoutingHandler()));

            // Uses a regex constraint on a catch-all parameter so that favicon.ico is passed
            // through at any folder depth. Routing anchors the constraint to the whole value, so
            // "img/favicon.ico" matches.
            routes.Add(new Route("{*favicon}", null,
                            new RouteValueDictionary
                        {
                         { "favicon", @"(.*/)?favicon.ico(/.*)?" }
                        },
                        new StopRoutingHandler()));

            // These ignore rules let requests for script, image and style files skip routing even
            // when the file does not exist. Without them a missing "app.js" at the root would fall
            // through to the final one-segment route and open the forum session detail page.
            routes.Ignore("{*alljs}", new { alljs = @".*\.js(/.*)?" });
            routes.Ignore("{*allpng}", new { allpng = @".*\.png(/.*)?" });
            routes.Ignore("{*allcss}", new { allcss = @".*\.css(/.*)?" });
            routes.Ignore("{*alljpg}", new { alljpg = @".*\.jpg(/.*)?" });
            routes.Ignore("{*alljpeg}", new { alljpeg = @".*\.jpeg(/.*)?" });
            routes.Ignore("{*allgif}", new { allgif = @".*\.gif(/.*)?" });

            /**********LordeRex Panel*********/
           routes.MapPageRoute("", "LordeRex/login", "~/LordeRex/index.aspx");
           // The admin routes come mostly in pairs: an "addupd-" URL that opens the add or update
           // form and a plain URL that opens the matching manage list. All of them use two
           // segments, so none can be caught by the one-segment route at the end.
           routes.MapPageRoute("", "LordeRex/home", "~/LordeRex/Home.aspx");
           routes.MapPageRoute("", "LordeRex/change-password", "~/LordeRex/ChangePassword.aspx");
           routes.MapPageRoute("", "LordeRex/logout", "~/LordeRex/Logout.aspx");
           routes.MapPageRoute("", "LordeRex/addupd-user-type", "~/LordeRex/AddUpdUserType.aspx");
           routes.MapPageRoute("", "LordeRex/user-type", "~/LordeRex/ManageUserType.aspx");
           routes.MapPageRoute("", "LordeRex/cutomer", "~/LordeRex/ManageCutomer.aspx");
           routes.MapPageRoute("", "LordeRex/addupd-customer", "~/LordeRex/AddUpdCustomer.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-best-selling-report-category", "~/LordeRex/AddUpdBestSellingReportCategory.aspx");
            routes.MapPageRoute("", "LordeRex/best-selling-report-category", "~/LordeRex/ManageBestSellingReportCategory.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-best-selling-report", "~/LordeRex/AddUpdBestSellingReportData.aspx");
            routes.MapPageRoute("", "LordeRex/best-selling-report", "~/LordeRex/ManageBestSellingReportData.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-conference-category", "~/LordeRex/AddUpdConferenceCategory.aspx");
            routes.MapPageRoute("", "LordeRex/conference-category", "~/LordeRex/ManageConferenceCategory.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-conference", "~/LordeRex/AddUpdConferenceData.aspx");
            routes.MapPageRoute("", "LordeRex/conference", "~/LordeRex/ManageConferenceData.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-workshop-category", "~/LordeRex/AddUpdWorkshopCategory.aspx");
            routes.MapPageRoute("", "LordeRex/workshop-category", "~/LordeRex/ManageWorkshopCategory.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-workshop", "~/LordeRex/AddUpdWorkshopData.aspx");
            routes.MapPageRoute("", "LordeRex/workshop", "~/LordeRex/ManageWorkshopData.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-forum-sessions", "~/LordeRex/AddUpdForumSessions.aspx");
            routes.MapPageRoute("", "LordeRex/forum-sessions", "~/LordeRex/ManageForumSessions.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-conclusion-paper-category", "~/LordeRex/AddUpdConclusionPaperCategory.aspx");
            routes.MapPageRoute("", "LordeRex/conclusion-paper-category", "~/LordeRex/ManageConclusionPaperCategory.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-conclusion-paper", "~/LordeRex/AddUpdConclusionPaperData.aspx");
            routes.MapPageRoute("", "LordeRex/conclusion-paper", "~/LordeRex/ManageConclusionPaperData.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-analysis-and-opinion-paper-category", "~/LordeRex/AddUpdAnalysisAndOpinionPaperCategory.aspx");
            routes.MapPageRoute("", "LordeRex/analysis-and-opinion-paper-category", "~/LordeRex/ManageAnalysisAndOpinionPaperCategory.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-analysis-and-opinion-paper", "~/LordeRex/AddUpdAnalysisAndOpinionPaperData.aspx");
            routes.MapPageRoute("", "LordeRex/analysis-and-opinion-paper", "~/LordeRex/ManageAnalysisAndOpinionPaperData.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-podcast", "~/LordeRex/AddUpdPodcast.aspx");
            routes.MapPageRoute("", "LordeRex/podcast", "~/LordeRex/ManagePodcast.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-blog-category", "~/LordeRex/AddUpdBlogCategory.aspx");
            routes.MapPageRoute("", "LordeRex/blog-category", "~/LordeRex/ManageBlogCategory.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-blog-data", "~/LordeRex/AddUpdBlogData.aspx");
            routes.MapPageRoute("", "LordeRex/blog-data", "~/LordeRex/ManageBlogData.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-gallery-category", "~/LordeRex/AddUpdGalleryCategory.aspx");
            routes.MapPageRoute("", "LordeRex/gallery-category", "~/LordeRex/ManageGalleryCategory.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-gallery", "~/LordeRex/AddUpdGallery.aspx");
            routes.MapPageRoute("", "LordeRex/gallery", "~/LordeRex/ManageGallery.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-video", "~/LordeRex/AddUpdVideo.aspx");
            routes.MapPageRoute("", "LordeRex/video", "~/LordeRex/ManageVideo.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-page", "~/LordeRex/AddUpdCMS.aspx");
            routes.MapPageRoute("", "LordeRex/page", "~/LordeRex/ManageCMS.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-banner-images", "~/LordeRex/AddUpdBannerIamges.aspx");
            routes.MapPageRoute("", "LordeRex/banner-images", "~/LordeRex/ManageBannerIamges.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-client", "~/LordeRex/AddUpdClientLogo.aspx");
            routes.MapPageRoute("", "LordeRex/client", "~/LordeRex/ManageClientLogo.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-testimonial", "~/LordeRex/AddUpdTestimonial.aspx");
            routes.MapPageRoute("", "LordeRex/testimonial", "~/LordeRex/ManageTestimonial.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-team", "~/LordeRex/AddUpdTeam.aspx");
            routes.MapPageRoute("", "LordeRex/team", "~/LordeRex/ManageTeam.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-job-category", "~/LordeRex/AddUpdJobCategory.aspx");
            routes.MapPageRoute("", "LordeRex/job-category", "~/LordeRex/ManageJobCategory.aspx");
            // Career, subscribe, contact-us and order have only a manage page here and no
            // "addupd-" form route. "LordeRex/contact-us" has two segments and does not clash with
            // the public "contact-us".
            routes.MapPageRoute("", "LordeRex/career", "~/LordeRex/ManageCareer.aspx");
            routes.MapPageRoute("", "LordeRex/subscribe", "~/LordeRex/ManageSubscribe.aspx");
            routes.MapPageRoute("", "LordeRex/contact-us", "~/LordeRex/ManageContact.aspx");
            routes.MapPageRoute("", "LordeRex/order", "~/LordeRex/ManageOrder.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-country", "~/LordeRex/AddUpdCountry.aspx");
            routes.MapPageRoute("", "LordeRex/country", "~/LordeRex/ManageCountry.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-state", "~/LordeRex/AddUpdState.aspx");
            routes.MapPageRoute("", "LordeRex/state", "~/LordeRex/ManageState.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-city", "~/LordeRex/AddUpdCity.aspx");
            routes.MapPageRoute("", "LordeRex/city", "~/LordeRex/ManageCity.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-location", "~/LordeRex/AddUpdLocation.aspx");
            routes.MapPageRoute("", "LordeRex/location", "~/LordeRex/ManageLocation.aspx");
            routes.MapPageRoute("", "LordeRex/addupd-store-locator", "~/LordeRex/AddUpdStorelocator.aspx");
            routes.MapPageRoute("", "LordeRex/store-locator", "~/LordeRex/ManageStorelocator.aspx");


            /**********End LordeRex Panel*********/

            routes.MapPageRoute("", "", "~/index.aspx");
            // An empty URL maps the site root to index.aspx. This entry exposes
            // AutoSchedulerForAPI.aspx as an ordinary page URL, so it runs whenever that address
            // is requested.
            routes.MapPageRoute("", "recent-data-fetch-from-api", "~/AutoSchedulerForAPI.aspx");
            routes.MapPageRoute("", "about-us", "~/AboutUs.aspx");
            routes.MapPageRoute("", "networking", "~/Networking.aspx");
            routes.MapPageRoute("", "clients", "~/Clients.aspx");
            routes.MapPageRoute("", "contact-us", "~/ContactUs.aspx");
            routes.MapPageRoute("", "career", "~/Career.aspx");
            routes.MapPageRoute("", "partnered-engagement", "~/PartneredEngagement.aspx");
            routes.MapPageRoute("", "proprietary-research-and-consulting", "~/ProprietaryResearchAndConsulting.aspx");
            routes.MapPageRoute("", "peer-group-forums", "~/PeerGroupForums.aspx");
            routes.MapPageRoute("", "our-team", "~/OurTeam.aspx");
            routes.MapPageRoute("", "testimonials", "~/Testimonials.aspx");
            routes.MapPageRoute("", "privacy-policy", "~/PrivacyPolicy.aspx");
            routes.MapPageRoute("", "security", "~/Security.aspx");
            routes.MapPageRoute("", "terms-and-conditions", "~/TermsAndConditions.aspx");
            routes.MapPageRoute("", "something-went-wrong", "~/SomethingWentWrong.aspx");
            routes.MapPageRoute("", "thank-you", "~/ThankYou.aspx");

            // Public listing pages are fixed single-segment URLs. They must stay above the
            // catch-all route, or they would open the forum session detail page instead.
            routes.MapPageRoute("", "best-selling-report", "~/BestSellingReport.aspx");
            routes.MapPageRoute("", "conferences", "~/Conferences.aspx");
            routes.MapPageRoute("", "workshops", "~/WorkshopListing.aspx");
            routes.MapPageRoute("", "podcasts", "~/Podcasts.aspx");

            routes.MapPageRoute("", "videos", "~/Videos.aspx");
            routes.MapPageRoute("", "gallery", "~/Gallery.aspx");
            routes.MapPageRoute("", "insight", "~/Insights.aspx");
            routes.MapPageRoute("", "payment", "~/Payment.aspx");
            routes.MapPageRoute("", "transaction-failed", "~/TransactionFailure.aspx");
            // The URL text here is matched exactly as spelled, so links and any external redirects
            // to this address must use the same spelling.
            routes.MapPageRoute("", "transaction-succesfull", "~/TransactionSuccessful.aspx");
            routes.MapPageRoute("", "pay-now", "~/PaymentGateway.aspx");
            // The user dashboard URLs are plain page routes. Routing itself applies no login check
            // to them, so any access control happens in the pages or in configuration.
            routes.MapPageRoute("", "user-request", "~/UserSignUpRequest.aspx");
            routes.MapPageRoute("", "dashboard", "~/UserDashboard.aspx");
            routes.MapPageRoute("", "dashboard-media", "~/UserDashboardMedia.aspx");
            routes.MapPageRoute("", "dashboard-member-event", "~/UserDashboardMemberEvent.aspx");
            routes.MapPageRoute("", "dashboard-wishlist", "~/UserDashboardWishlist.aspx");
            routes.MapPageRoute("", "log-out", "~/UserDashboardLogout.aspx");
            routes.MapPageRoute("", "analysis-and-opinion-papers", "~/AnalysisAndOpinionPapers.aspx");
            // The two route values are read by the detail page. For example,
            // "analysis/markets/q3-outlook" gives AnalysisAndOpinionPaperCategoryNameURL "markets"
            // and AnalysisAndOpinionPaperTitleURL "q3-outlook". A URL with fewer or more segments
            // does not match.
            routes.MapPageRoute("", "analysis/{AnalysisAndOpinionPaperCategoryNameURL}/{AnalysisAndOpinionPaperTitleURL}", "~/AnalysisAndOpinionPaperDetail.aspx");
            routes.MapPageRoute("", "conclusion-papers", "~/ConclusionPapers.aspx");
            // Follows the same three-segment pattern as the analysis route, under the fixed
            // "conclusion" prefix.
            routes.MapPageRoute("", "conclusion/{ConclusionPaperCategoryNameURL}/{ConclusionPaperTitleURL}", "~/ConclusionPaperDetail.aspx");
            routes.MapPageRoute("", "forum-session", "~/ForumSessionLIsting.aspx");
            // This one-segment pattern matches any single-segment URL that nothing above has
            // taken, including mistyped addresses, and passes that segment to the forum session
            // detail page as ForumSessionsTitleUrl. A single-segment route added after this line
            // would never be reached, so new routes belong above it.
            routes.MapPageRoute("", "{ForumSessionsTitleUrl}", "~/ForumSessionDetails.aspx");
        }

        /// <summary>
        /// Session start runs no code, so nothing is put into session state when a session begins.
        /// </summary>
        protected void Session_Start(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nothing runs per request before routing, so requests go straight to the route table
        /// built above.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Application_Error is empty, so unhandled exceptions are left to the default ASP.NET
        /// error handling and the customErrors settings in configuration.
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The end-request hook is empty as well, so responses are not changed after the page
        /// handler finishes.
        /// </summary>
        protected void Application_EndRequest(object sender, EventArgs e)
        {

        }
    }
}
