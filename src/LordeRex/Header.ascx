<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Header.ascx.cs" Inherits="CyleVio.LordeRex.Header" %>
<asp:Literal ID="ltrHeaderMenu" runat="server" />
<ul id="adminMenu">
    <li><a href="/LordeRex/home">Dashboard</a></li>
    <li><a href="/LordeRex/country">Countries</a></li>
    <li><a href="/LordeRex/state">States</a></li>
    <li><a href="/LordeRex/city">Cities</a></li>
    <li><a href="/LordeRex/location">Locations</a></li>
    <li><a href="/LordeRex/store-locator">Store Locators</a></li>
    <li><a href="/LordeRex/job-category">Job Categories</a></li>
    <li><a href="/LordeRex/user-type">User Types</a></li>
    <li><a href="/LordeRex/cutomer">Customers</a></li>
    <li><a href="/LordeRex/best-selling-report-category">Report Categories</a></li>
    <li><a href="/LordeRex/best-selling-report">Best Selling Reports</a></li>
    <li><a href="/LordeRex/conference-category">Conference Categories</a></li>
    <li><a href="/LordeRex/conference">Conferences</a></li>
    <li><a href="/LordeRex/workshop-category">Workshop Categories</a></li>
    <li><a href="/LordeRex/workshop">Workshops</a></li>
    <li><a href="/LordeRex/forum-sessions">Forum Sessions</a></li>
    <li><a href="/LordeRex/conclusion-paper-category">Conclusion Paper Categories</a></li>
    <li><a href="/LordeRex/conclusion-paper">Conclusion Papers</a></li>
    <li><a href="/LordeRex/analysis-and-opinion-paper-category">Analysis &amp; Opinion Paper Categories</a></li>
    <li><a href="/LordeRex/analysis-and-opinion-paper">Analysis &amp; Opinion Papers</a></li>
    <li><a href="/LordeRex/podcast">Podcasts</a></li>
    <li><a href="/LordeRex/blog-category">Blog Categories</a></li>
    <li><a href="/LordeRex/blog-data">Blog Posts</a></li>
    <li><a href="/LordeRex/gallery-category">Gallery Categories</a></li>
    <li><a href="/LordeRex/gallery">Gallery</a></li>
    <li><a href="/LordeRex/video">Videos</a></li>
    <li><a href="/LordeRex/page">Pages</a></li>
    <li><a href="/LordeRex/banner-images">Banner Images</a></li>
    <li><a href="/LordeRex/client">Clients</a></li>
    <li><a href="/LordeRex/testimonial">Testimonials</a></li>
    <li><a href="/LordeRex/team">Team</a></li>
    <li><a href="/LordeRex/subscribe">Subscribers</a></li>
    <li><a href="/LordeRex/order">Orders</a></li>
    <li><a href="/LordeRex/logout">Logout</a></li>
</ul>
