<%@ Page Title="Home" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="CyleVio.index" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="PnlHomePageBanner" runat="server">
        <asp:Repeater ID="RptrHomePageBanner" runat="server">
            <ItemTemplate>
                <div class="HomeBanner">
                    <a href='<%# Eval("BannerLink") %>'><img src='/GalveNex/BannerImages/<%# Eval("BannerImage") %>' alt='<%# Eval("BannerTitle") %>' /></a>
                    <h2><%# Eval("BannerTitle") %></h2>
                    <p><%# Eval("BannerSmallDecription") %></p>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>

    <div id="PnlExplore" runat="server">
        <h2>Explore</h2>
        <div id="PnlForumSession" runat="server">
            <h3>Upcoming Forum Sessions</h3>
            <asp:Literal ID="ltrUpCommingEvents" runat="server" />
        </div>
        <div id="PnlAnalysis" runat="server">
            <h3>Analysis and Opinion Papers</h3>
            <asp:Repeater ID="RptrAnalysis" runat="server">
                <ItemTemplate>
                    <div class="Analysis">
                        <img src='/GalveNex/AnalysisAndOpinionPaperImage/<%# Eval("SmallImg") %>' alt='<%# Eval("AnalysisAndOpinionPaperTitle") %>' />
                        <h4><a href='/analysis/<%# Eval("AnalysisAndOpinionPaperCategoryNameURL") %>/<%# Eval("AnalysisAndOpinionPaperTitleURL") %>'><%# Eval("AnalysisAndOpinionPaperTitle") %></a></h4>
                        <p><%# Eval("SmallDescription") %></p>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlPodcast" runat="server">
            <h3>Podcasts</h3>
            <asp:Repeater ID="RptrPodcast" runat="server">
                <ItemTemplate>
                    <div class="Podcast">
                        <img src='/GalveNex/PodcastImage/<%# Eval("PodcastImages") %>' alt='<%# Eval("PodcastName") %>' />
                        <h4><a href='<%# Eval("PodcastAudioLink") %>'><%# Eval("PodcastName") %></a></h4>
                        <p><%# Eval("PodcastPunchLine") %></p>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
            <a href="/podcasts">All podcasts</a>
        </div>
    </div>

    <div id="PnlBestSellingReport" runat="server">
        <h2>Best Selling Reports</h2>
        <asp:Repeater ID="RptrBestSellingReport" runat="server" OnItemCommand="RptrBestSellingReport_ItemCommand">
            <ItemTemplate>
                <div class="Report">
                    <img src='/GalveNex/BestSellingReportImage/<%# Eval("SmallImg") %>' alt='<%# Eval("BestSellingReportTitle") %>' />
                    <h4><%# Eval("BestSellingReportTitle") %></h4>
                    <p><%# Eval("SmallDescription") %></p>
                    <p>Price: <%# Eval("BestSellingReportPrice") %> | Members: <%# Eval("BestSellingReportPriceForMember") %></p>
                    <asp:LinkButton ID="lnkBuyNow" runat="server" CommandName="Buy now" CommandArgument='<%# Eval("BestSellingReportID") %>' Text="Buy now" />
                </div>
            </ItemTemplate>
        </asp:Repeater>
        <a href="/best-selling-report">All reports</a>
    </div>

    <div id="PnlTestinomial" runat="server">
        <h2>Testimonials</h2>
        <asp:Repeater ID="RptrTestinomial" runat="server">
            <ItemTemplate>
                <div class="Testimonial">
                    <img src='/GalveNex/TestimonialImage/<%# Eval("TestimonialImages") %>' alt='<%# Eval("TestimonialName") %>' />
                    <h4><%# Eval("TestimonialName") %></h4>
                    <i><%# Eval("TestimonialPunchline") %></i>
                    <p><%# Eval("TestimonialMessage") %></p>
                </div>
            </ItemTemplate>
        </asp:Repeater>
        <a href="/testimonials">All testimonials</a>
    </div>

    <div id="PnlClient" runat="server">
        <h2>Our Clients</h2>
        <asp:Repeater ID="RptrClient" runat="server">
            <ItemTemplate>
                <img class="ClientLogo" src='/GalveNex/ClientLogoImage/<%# Eval("ClientLogoImages") %>' alt='<%# Eval("ClientLogoName") %>' title='<%# Eval("ClientLogoName") %>' />
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RptrClientData" runat="server">
            <ItemTemplate>
                <div class="ClientData"><h4><%# Eval("ClientLogoName") %></h4><p><%# Eval("ClientDescriptions") %></p></div>
            </ItemTemplate>
        </asp:Repeater>
    </div>

    <asp:UpdatePanel ID="UpdtPnlForSubscribe" runat="server"><ContentTemplate>
        <asp:Panel ID="PnlForSubscribe" runat="server">
            <h3>Subscribe to our newsletter</h3>
            <asp:TextBox ID="txtEmailID" runat="server" style="display:none" tabindex="-1" autocomplete="off" />
            <asp:TextBox ID="txtEmailIDSubscribeFooter" runat="server" placeholder="E-mail" />
            <asp:Button ID="btnSubmitSubscribe" runat="server" Text="Subscribe" OnClick="btnSubmitSubscribe_Click" />
            <asp:Literal ID="litMsg" runat="server" />
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <script>
        function PageCheckSubscribe() {
            var v = document.getElementById('<%= txtEmailIDSubscribeFooter.ClientID %>').value.replace(/^\s+|\s+$/g, '');
            if (!/^[^@\s]+@[^@\s]+\.[^@\s]+$/.test(v)) { alert('Please enter a valid e-mail.'); return false; }
            return true;
        }
    </script>
</asp:Content>
