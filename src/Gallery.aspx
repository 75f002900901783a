<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Gallery.aspx.cs" Inherits="CyleVio.Gallery" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Gallery</h1>
    <asp:Repeater ID="RptrGalleryCatgeory" runat="server">
        <ItemTemplate>
            <div id="PnlGalleryData" runat="server" class="gallery-category">
                <asp:HiddenField ID="hdnGalleryCategoryID" runat="server" Value='<%# Eval("GalleryCategoryID") %>' />
                <h2><%# HttpUtility.HtmlEncode(Eval("GalleryCategoryName")) %></h2>
                <%# Eval("GalleryCategoryImages").ToString() == "" ? "" : "<img src='/GalveNex/GalleryCategoryImage/" + HttpUtility.HtmlAttributeEncode(Eval("GalleryCategoryImages").ToString()) + "' alt='' />" %>
                <asp:Repeater ID="RptrGallery" runat="server">
                    <ItemTemplate>
                        <figure><img src='/GalveNex/GalleryImage/<%# Eval("GalleryImage") %>' alt='<%# HttpUtility.HtmlAttributeEncode(Eval("GalleryName").ToString()) %>' />
                            <figcaption><%# HttpUtility.HtmlEncode(Eval("GalleryName")) %></figcaption></figure>
                    </ItemTemplate>
                </asp:Repeater>
            </div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
