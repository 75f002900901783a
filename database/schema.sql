-- CyleVio database (SQLite, behind the SQL Server stand-in in stubs/sqlserver): every table the pages use,
-- with the rows they read by fixed ID. Admin panel login (/LordeRex/login): user name admin, password Admin@123.
-- Flags (ActiveStatus, DisplayOnHome, DisplyaOnHome, DisplayOnConferences, DisplayForUserOrPublic) are INT 0/1,
-- not BIT: the pages test SqlReader["ActiveStatus"].ToString() == "1". Prices are INT (Payment does Convert.ToInt64).
-- DATETIME values are stored as text 'yyyy-MM-dd HH:mm:ss.fff'. Foreign keys give error 547 ("Related Record Exist").

PRAGMA foreign_keys = ON;

-- ---------------------------------------------------------------- admin
CREATE TABLE AdminLogin (
    AdminID         INTEGER PRIMARY KEY AUTOINCREMENT,
    AdminName       NVARCHAR(100) NOT NULL,
    AdminPassword   NVARCHAR(100) NOT NULL,
    LastLoginDate   DATETIME
);

-- ---------------------------------------------------------------- geography
CREATE TABLE Country (
    CountryID       INTEGER PRIMARY KEY AUTOINCREMENT,
    CountryName     NVARCHAR(100) NOT NULL,
    CountryAlias    NVARCHAR(100),
    ActiveStatus    INT NOT NULL DEFAULT 0,
    UpdatedBy       NVARCHAR(100),
    UpdatedOn       DATETIME
);

CREATE TABLE State (
    StateID         INTEGER PRIMARY KEY AUTOINCREMENT,
    CountryID       INT NOT NULL REFERENCES Country(CountryID),
    StateName       NVARCHAR(100) NOT NULL,
    StateAlias      NVARCHAR(100),
    ActiveStatus    INT NOT NULL DEFAULT 0,
    UpdatedBy       NVARCHAR(100),
    UpdatedOn       DATETIME
);

CREATE TABLE City (
    CityID          INTEGER PRIMARY KEY AUTOINCREMENT,
    CountryID       INT NOT NULL REFERENCES Country(CountryID),
    StateID         INT NOT NULL REFERENCES State(StateID),
    CityName        NVARCHAR(100) NOT NULL,
    CityAlias       NVARCHAR(100),
    ActiveStatus    INT NOT NULL DEFAULT 0,
    UpdatedBy       NVARCHAR(100),
    UpdatedOn       DATETIME
);

CREATE TABLE Location (
    LocationID      INTEGER PRIMARY KEY AUTOINCREMENT,
    CountryID       INT NOT NULL REFERENCES Country(CountryID),
    StateID         INT NOT NULL REFERENCES State(StateID),
    CityID          INT NOT NULL REFERENCES City(CityID),
    LocationName    NVARCHAR(200) NOT NULL,
    LocationPincode NVARCHAR(20),
    LocationAlias   NVARCHAR(200),
    ActiveStatus    INT NOT NULL DEFAULT 0,
    UpdatedBy       NVARCHAR(100),
    UpdatedOn       DATETIME
);

CREATE TABLE StoreLocator (
    StoreLocatorID    INTEGER PRIMARY KEY AUTOINCREMENT,
    StoreLocatorTitle NVARCHAR(200) NOT NULL,
    StorelocatorPhone NVARCHAR(50),
    StorelocatorEmail NVARCHAR(200),
    Address           NVARCHAR,
    MapLink           NVARCHAR,
    FSSAI             NVARCHAR(100),
    latitude          NVARCHAR(50),
    longitude         NVARCHAR(50),
    StateID           INT REFERENCES State(StateID),
    CityID            INT REFERENCES City(CityID),
    LocationID        INT REFERENCES Location(LocationID),
    DisplayOrder      INT NOT NULL DEFAULT 0,
    ActiveStatus      INT NOT NULL DEFAULT 0,
    UpdatedBy         NVARCHAR(100),
    UpdatedOn         DATETIME
);

-- ---------------------------------------------------------------- jobs
CREATE TABLE JobCategory (
    JobCategoryID          INTEGER PRIMARY KEY AUTOINCREMENT,
    JobCategoryName        NVARCHAR(200) NOT NULL,
    JobCategoryDescription NVARCHAR,
    JobLocation            NVARCHAR(200),
    JobExperience          NVARCHAR(100),
    JobNoOfOpening         INT NOT NULL DEFAULT 0,
    DisplayOrder           INT NOT NULL DEFAULT 0,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    UpdatedBy              NVARCHAR(100),
    UpdatedOn              DATETIME
);

-- Job applications (routes career / LordeRex/career; their pages are absent). Only the dashboard counts it.
CREATE TABLE Career (
    CareerID        INTEGER PRIMARY KEY AUTOINCREMENT,
    JobCategoryID   INT REFERENCES JobCategory(JobCategoryID),
    FullName        NVARCHAR(200),
    EmailID         NVARCHAR(200),
    PhoneNo         NVARCHAR(50),
    ResumeFile      NVARCHAR(500),
    Message         NVARCHAR,
    PostedDate      DATETIME
);

-- ---------------------------------------------------------------- members
-- UserTypeName is unique because Customer.CustomerType refers to it (the pages carry the type's name).
CREATE TABLE UserType (
    UserTypeID      INTEGER PRIMARY KEY AUTOINCREMENT,
    UserTypeName    NVARCHAR(200) NOT NULL UNIQUE,
    UserTypeNameURL NVARCHAR(200),
    DisplayOrder    INT NOT NULL DEFAULT 0,
    ActiveStatus    INT NOT NULL DEFAULT 0,
    UpdatedBy       NVARCHAR(100),
    UpdatedOn       DATETIME
);

-- CustomerType holds the user type's name (shown as "<type> Forum"); NULL until one is set.
CREATE TABLE Customer (
    CustomerID                  INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomerType                NVARCHAR(200) REFERENCES UserType(UserTypeName) ON UPDATE CASCADE,
    CustomerRegisterBy          NVARCHAR(200),
    GoogleID                    NVARCHAR(200),
    FBID                        NVARCHAR(200),
    CustomerName                NVARCHAR(200) NOT NULL,
    CustomerDesignation         NVARCHAR(200),
    CustomerCompany             NVARCHAR(200),
    CustomerMobileNo            NVARCHAR(50),
    CustomerEmailID             NVARCHAR(200) NOT NULL,
    CustomerPassword            NVARCHAR(100),
    CustomerCity                NVARCHAR(100),
    CustomerModeOfCommunication NVARCHAR(50),
    CustomerDP                  NVARCHAR(500),
    ActiveStatus                INT NOT NULL DEFAULT 0,
    RegistrationDate            DATETIME,
    UpdatedBy                   NVARCHAR(100),
    UpdatedOn                   DATETIME
);

-- WishListID is an AnalysisAndOpinionPaperID or a ConclusionPaperID, as WishListType says
-- ('Analysis Paper' / 'Conclusion Paper'), so it has no foreign key.
CREATE TABLE CustomerWishlist (
    CustomerWishListID INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomerID         INT NOT NULL REFERENCES Customer(CustomerID) ON DELETE CASCADE,
    WishListID         INT NOT NULL,
    WishListType       NVARCHAR(50) NOT NULL,
    PostedDate         DATETIME
);

-- ---------------------------------------------------------------- enquiries, subscribers
CREATE TABLE Contact (
    ContactID       INTEGER PRIMARY KEY AUTOINCREMENT,
    FullName        NVARCHAR(200),
    CompanyName     NVARCHAR(200),
    PhoneNo         NVARCHAR(50),
    EmailID         NVARCHAR(200),
    Message         NVARCHAR,
    EnquiryType     NVARCHAR(500),
    PageName        NVARCHAR(500),
    PostedDate      DATETIME
);

CREATE TABLE Subscribe (
    SubscribeID     INTEGER PRIMARY KEY AUTOINCREMENT,
    EmailID         NVARCHAR(200) NOT NULL,
    PostedDate      DATETIME
);

-- ---------------------------------------------------------------- site content
CREATE TABLE CMS (
    CMSID            INTEGER PRIMARY KEY AUTOINCREMENT,
    CMSTitle         NVARCHAR(200) NOT NULL,
    CMSTitleURL      NVARCHAR(200),
    SmallImg         NVARCHAR(500),
    LargeImg         NVARCHAR(500),
    Banner1Heading   NVARCHAR(500),
    Banner1Punchline NVARCHAR(500),
    Banner2Heading   NVARCHAR(500),
    Banner2Punchline NVARCHAR(500),
    SmallDescription NVARCHAR,
    Descriptions     NVARCHAR,
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    DisplyaOnHome    INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE Banner (
    BannerID              INTEGER PRIMARY KEY AUTOINCREMENT,
    BannerType            NVARCHAR(100) NOT NULL,
    BannerTitle           NVARCHAR(200) NOT NULL,
    BannerImage           NVARCHAR(500),
    BannerImage1          NVARCHAR(500),
    BannerSmallDecription NVARCHAR,
    BannerLink            NVARCHAR(500),
    DisplayOrder          INT NOT NULL DEFAULT 0,
    ActiveStatus          INT NOT NULL DEFAULT 0,
    UpdatedBy             NVARCHAR(100),
    UpdatedOn             DATETIME
);

CREATE TABLE Testimonial (
    TestimonialID        INTEGER PRIMARY KEY AUTOINCREMENT,
    TestimonialName      NVARCHAR(200) NOT NULL,
    TestimonialNameURL   NVARCHAR(200),
    TestimonialImages    NVARCHAR(500),
    TestimonialPunchline NVARCHAR(500),
    TestimonialVideo     NVARCHAR(500),
    TestimonialMessage   NVARCHAR,
    DisplayOrder         INT NOT NULL DEFAULT 0,
    ActiveStatus         INT NOT NULL DEFAULT 0,
    DisplayOnHome        INT NOT NULL DEFAULT 0,
    DisplayOnConferences INT NOT NULL DEFAULT 0,
    UpdatedBy            NVARCHAR(100),
    UpdatedOn            DATETIME
);

-- TeamType is the text of the admin's dropdown item (e.g. 'Chairman and Editorial Director'), not a table.
CREATE TABLE Team (
    TeamID           INTEGER PRIMARY KEY AUTOINCREMENT,
    TeamName         NVARCHAR(200) NOT NULL,
    TeamNameURL      NVARCHAR(200),
    TeamImages       NVARCHAR(500),
    TeamType         NVARCHAR(200) NOT NULL,
    TeamLinkedInLink NVARCHAR(500),
    TeamTwitterLink  NVARCHAR(500),
    TeamMessage      NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    DisplayOnHome    INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE ClientLogo (
    ClientLogoID       INTEGER PRIMARY KEY AUTOINCREMENT,
    ClientLogoName     NVARCHAR(200) NOT NULL,
    ClientLogoNameURL  NVARCHAR(200),
    ClientLogoImages   NVARCHAR(500),
    ClientDescriptions NVARCHAR,
    DisplayOrder       INT NOT NULL DEFAULT 0,
    ActiveStatus       INT NOT NULL DEFAULT 0,
    DisplayOnHome      INT NOT NULL DEFAULT 0,
    UpdatedBy          NVARCHAR(100),
    UpdatedOn          DATETIME
);

-- ---------------------------------------------------------------- analysis and opinion papers
CREATE TABLE AnalysisAndOpinionPaperCategory (
    AnalysisAndOpinionPaperCategoryID      INTEGER PRIMARY KEY AUTOINCREMENT,
    AnalysisAndOpinionPaperCategoryName    NVARCHAR(200) NOT NULL,
    AnalysisAndOpinionPaperCategoryNameURL NVARCHAR(200),
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE AnalysisAndOpinionPaper (
    AnalysisAndOpinionPaperID         INTEGER PRIMARY KEY AUTOINCREMENT,
    AnalysisAndOpinionPaperCategoryID INT NOT NULL REFERENCES AnalysisAndOpinionPaperCategory(AnalysisAndOpinionPaperCategoryID),
    AnalysisAndOpinionPaperTitle      NVARCHAR(500) NOT NULL,
    AnalysisAndOpinionPaperTitleURL   NVARCHAR(500),
    SmallImg         NVARCHAR(500),
    LargeImg         NVARCHAR(500),
    SmallDescription NVARCHAR,
    Descriptions     NVARCHAR,
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayOnHome          INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE AnalysisAndOpinionPaperUserType (
    AnalysisAndOpinionPaperUserTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
    AnalysisAndOpinionPaperID INT NOT NULL REFERENCES AnalysisAndOpinionPaper(AnalysisAndOpinionPaperID) ON DELETE CASCADE,
    UserTypeID                INT NOT NULL REFERENCES UserType(UserTypeID)
);

-- ---------------------------------------------------------------- conclusion papers
CREATE TABLE ConclusionPaperCategory (
    ConclusionPaperCategoryID      INTEGER PRIMARY KEY AUTOINCREMENT,
    ConclusionPaperCategoryName    NVARCHAR(200) NOT NULL,
    ConclusionPaperCategoryNameURL NVARCHAR(200),
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

-- DisplayOnHome is not set by the add/edit page, but ManageConclusionPaperData's bulk actions use it.
CREATE TABLE ConclusionPaper (
    ConclusionPaperID         INTEGER PRIMARY KEY AUTOINCREMENT,
    ConclusionPaperCategoryID INT NOT NULL REFERENCES ConclusionPaperCategory(ConclusionPaperCategoryID),
    ConclusionPaperTitle      NVARCHAR(500) NOT NULL,
    ConclusionPaperTitleURL   NVARCHAR(500),
    SmallImg         NVARCHAR(500),
    LargeImg         NVARCHAR(500),
    SmallDescription NVARCHAR,
    Descriptions     NVARCHAR,
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayOnHome          INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE ConclusionPaperUserType (
    ConclusionPaperUserTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
    ConclusionPaperID INT NOT NULL REFERENCES ConclusionPaper(ConclusionPaperID) ON DELETE CASCADE,
    UserTypeID        INT NOT NULL REFERENCES UserType(UserTypeID)
);

-- ---------------------------------------------------------------- conferences
CREATE TABLE ConferenceCategory (
    ConferenceCategoryID      INTEGER PRIMARY KEY AUTOINCREMENT,
    ConferenceCategoryName    NVARCHAR(200) NOT NULL,
    ConferenceCategoryNameURL NVARCHAR(200),
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE Conference (
    ConferenceID              INTEGER PRIMARY KEY AUTOINCREMENT,
    ConferenceCategoryID      INT NOT NULL REFERENCES ConferenceCategory(ConferenceCategoryID),
    ConferenceTitle           NVARCHAR(500) NOT NULL,
    ConferenceTitleURL        NVARCHAR(500),
    ThirdPartyLink            NVARCHAR(500),
    SmallImg                  NVARCHAR(500),
    LargeImg                  NVARCHAR(500),
    ConferenceTableOfContents NVARCHAR(500),
    ConferenceBrochure        NVARCHAR(500),
    ConferencePrice           INT NOT NULL DEFAULT 0,
    ConferencePriceForMember  INT NOT NULL DEFAULT 0,
    SmallDescription NVARCHAR,
    Descriptions     NVARCHAR,
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

-- ---------------------------------------------------------------- workshops
CREATE TABLE WorkshopCategory (
    WorkshopCategoryID      INTEGER PRIMARY KEY AUTOINCREMENT,
    WorkshopCategoryName    NVARCHAR(200) NOT NULL,
    WorkshopCategoryNameURL NVARCHAR(200),
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE Workshop (
    WorkshopID              INTEGER PRIMARY KEY AUTOINCREMENT,
    WorkshopCategoryID      INT NOT NULL REFERENCES WorkshopCategory(WorkshopCategoryID),
    WorkshopTitle           NVARCHAR(500) NOT NULL,
    WorkshopTitleURL        NVARCHAR(500),
    ThirdPartyLink          NVARCHAR(500),
    SmallImg                NVARCHAR(500),
    LargeImg                NVARCHAR(500),
    WorkshopTableOfContents NVARCHAR(500),
    WorkshopBrochure        NVARCHAR(500),
    WorkshopPrice           INT NOT NULL DEFAULT 0,
    WorkshopPriceForMember  INT NOT NULL DEFAULT 0,
    SmallDescription NVARCHAR,
    Descriptions     NVARCHAR,
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

-- ---------------------------------------------------------------- forum sessions
CREATE TABLE ForumSessions (
    ForumSessionsID               INTEGER PRIMARY KEY AUTOINCREMENT,
    ForumSessionsType             NVARCHAR(100),
    ForumSessionsTitle            NVARCHAR(500) NOT NULL,
    ForumSessionsTitleUrl         NVARCHAR(500),
    ForumSessionsSmallDescription NVARCHAR,
    ForumSessionsDescription      NVARCHAR,
    ForumSessionsDate             DATETIME NOT NULL,
    ForumSessionsTime             NVARCHAR(100),
    ForumSessionsSpeaker          NVARCHAR(500),
    ForumSessionsLocation         NVARCHAR(500),
    SmallImg                      NVARCHAR(500),
    LargeImage                    NVARCHAR(500),
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    DisplayOrder           INT NOT NULL DEFAULT 0,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayOnHome          INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

-- ---------------------------------------------------------------- podcasts, videos
CREATE TABLE Podcast (
    PodcastID          INTEGER PRIMARY KEY AUTOINCREMENT,
    PodcastName        NVARCHAR(500) NOT NULL,
    PodcastNameURL     NVARCHAR(500),
    PodcastPunchLine   NVARCHAR(500),
    PodcastImages      NVARCHAR(500),
    PodcastAudioLink   NVARCHAR(500),
    PodcastDescription NVARCHAR,
    DisplayOrder           INT NOT NULL DEFAULT 0,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayOnHome          INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy          NVARCHAR(100),
    UpdatedOn          DATETIME
);

CREATE TABLE PodcastUserType (
    PodcastUserTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
    PodcastID         INT NOT NULL REFERENCES Podcast(PodcastID) ON DELETE CASCADE,
    UserTypeID        INT NOT NULL REFERENCES UserType(UserTypeID)
);

CREATE TABLE Video (
    VideoID         INTEGER PRIMARY KEY AUTOINCREMENT,
    VideoName       NVARCHAR(500) NOT NULL,
    VideoNameURL    NVARCHAR(500),
    VideoLink       NVARCHAR(500),
    DisplayOrder           INT NOT NULL DEFAULT 0,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy       NVARCHAR(100),
    UpdatedOn       DATETIME
);

CREATE TABLE VideoUserType (
    VideoUserTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
    VideoID         INT NOT NULL REFERENCES Video(VideoID) ON DELETE CASCADE,
    UserTypeID      INT NOT NULL REFERENCES UserType(UserTypeID)
);

-- ---------------------------------------------------------------- gallery
CREATE TABLE GalleryCategory (
    GalleryCategoryID      INTEGER PRIMARY KEY AUTOINCREMENT,
    GalleryCategoryName    NVARCHAR(200) NOT NULL,
    GalleryCategoryNameURL NVARCHAR(200),
    GalleryCategoryImages  NVARCHAR(500),
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE Gallery (
    GalleryID         INTEGER PRIMARY KEY AUTOINCREMENT,
    GalleryCategoryID INT NOT NULL REFERENCES GalleryCategory(GalleryCategoryID),
    GalleryName       NVARCHAR(200) NOT NULL,
    GalleryNameURL    NVARCHAR(200),
    GalleryImage      NVARCHAR(500),
    DisplayOrder           INT NOT NULL DEFAULT 0,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy         NVARCHAR(100),
    UpdatedOn         DATETIME
);

-- ---------------------------------------------------------------- blog
CREATE TABLE BlogCategory (
    BlogCategoryID      INTEGER PRIMARY KEY AUTOINCREMENT,
    BlogCategoryName    NVARCHAR(200) NOT NULL,
    BlogCategoryNameURL NVARCHAR(200),
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE Blog (
    BlogID          INTEGER PRIMARY KEY AUTOINCREMENT,
    BlogCategoryID  INT NOT NULL REFERENCES BlogCategory(BlogCategoryID),
    BlogTitle       NVARCHAR(500) NOT NULL,
    BlogTitleURL    NVARCHAR(500),
    SmallImg         NVARCHAR(500),
    LargeImg         NVARCHAR(500),
    SmallDescription NVARCHAR,
    Descriptions     NVARCHAR,
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

-- ---------------------------------------------------------------- best-selling reports and orders
CREATE TABLE BestSellingReportCategory (
    BestSellingReportCategoryID      INTEGER PRIMARY KEY AUTOINCREMENT,
    BestSellingReportCategoryName    NVARCHAR(200) NOT NULL,
    BestSellingReportCategoryNameURL NVARCHAR(200),
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    DisplayOrder     INT NOT NULL DEFAULT 0,
    ActiveStatus     INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

CREATE TABLE BestSellingReport (
    BestSellingReportID                 INTEGER PRIMARY KEY AUTOINCREMENT,
    BestSellingReportCategoryID         INT NOT NULL REFERENCES BestSellingReportCategory(BestSellingReportCategoryID),
    BestSellingReportTitle              NVARCHAR(500) NOT NULL,
    BestSellingReportTitleURL           NVARCHAR(500),
    SmallImg                            NVARCHAR(500),
    LargeImg                            NVARCHAR(500),
    BestSellingReportTableOfContents    NVARCHAR(500),
    BestSellingReportBrochure           NVARCHAR(500),
    BestSellingReportCompanyDemographics NVARCHAR(500),
    BestSellingReportPrice              INT NOT NULL DEFAULT 0,
    BestSellingReportPriceForMember     INT NOT NULL DEFAULT 0,
    SmallDescription NVARCHAR,
    Descriptions     NVARCHAR,
    MetaTitle        NVARCHAR,
    MetaKeywords     NVARCHAR,
    MetaDescriptions NVARCHAR,
    MetaSchema       NVARCHAR,
    ActiveStatus           INT NOT NULL DEFAULT 0,
    DisplayOnHome          INT NOT NULL DEFAULT 0,
    DisplayForUserOrPublic INT NOT NULL DEFAULT 0,
    UpdatedBy        NVARCHAR(100),
    UpdatedOn        DATETIME
);

-- CustomerID is 0 for a buyer who is not signed in, so it has no foreign key.
CREATE TABLE CustomerOrder (
    CustomerOrderID        INTEGER PRIMARY KEY AUTOINCREMENT,
    OrderNo                INT NOT NULL,
    OrderDate              DATETIME,
    CustomerID             INT NOT NULL DEFAULT 0,
    CustomerName           NVARCHAR(200),
    CustomerMobileNo       NVARCHAR(50),
    CustomerEmailID        NVARCHAR(200),
    CustomerCompanyName    NVARCHAR(200),
    CustomerAddress        NVARCHAR,
    CustomerState          NVARCHAR(100),
    CustomerGSTNo          NVARCHAR(50),
    BestSellingReportID    INT NOT NULL REFERENCES BestSellingReport(BestSellingReportID),
    BestSellingReportTitle NVARCHAR(500),
    OrderTotalMRP          INT NOT NULL DEFAULT 0,
    OrderTotalGST          INT NOT NULL DEFAULT 0,
    OrderTotalPayable      INT NOT NULL DEFAULT 0,
    PaymentOption          NVARCHAR(50),
    TransactionID          NVARCHAR(200),
    InvoiceNo              NVARCHAR(50),
    TransactionStatus      NVARCHAR(50),
    UpdatedBy              NVARCHAR(100),
    UpdatedOn              DATETIME
);

-- ---------------------------------------------------------------- seed rows
INSERT INTO AdminLogin (AdminID, AdminName, AdminPassword) VALUES (1, 'admin', 'Admin@123');

-- AddUpdStorelocator lists the states of CountryID 1 (the store fields include FSSAI, an Indian licence).
INSERT INTO Country (CountryID, CountryName, CountryAlias, ActiveStatus, UpdatedBy)
VALUES (1, 'India', 'india', 1, 'admin');

-- Page content read by fixed CMSID. CMSTitleURL is left empty: the public pages show it as the heading in
-- preference to CMSTitle when it is set.
INSERT INTO CMS (CMSID, CMSTitle, CMSTitleURL, SmallImg, LargeImg, Banner1Heading, Banner1Punchline, Banner2Heading,
                 Banner2Punchline, SmallDescription, Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema,
                 DisplayOrder, ActiveStatus, DisplyaOnHome, UpdatedBy) VALUES
    (2, 'Conferences',                 '', '', '', '', '', '', '', '', '', '', '', '', '', 2, 1, 0, 'admin'),
    (3, 'Workshops',                   '', '', '', '', '', '', '', '', '', '', '', '', '', 3, 1, 0, 'admin'),
    (4, 'Conclusion Papers',           '', '', '', '', '', '', '', '', '', '', '', '', '', 4, 1, 0, 'admin'),
    (5, 'Analysis and Opinion Papers', '', '', '', '', '', '', '', '', '', '', '', '', '', 5, 1, 0, 'admin'),
    (7, 'Forum Sessions',              '', '', '', '', '', '', '', '', '', '', '', '', '', 7, 1, 0, 'admin'),
    (8, 'Contact Us',                  '', '', '', '', '', '', '', '', '', '', '', '', '', 8, 1, 0, 'admin'),
    (9, 'Insights',                    '', '', '', '', '', '', '', '', '', '', '', '', '', 9, 1, 0, 'admin');

-- The three right-side banner slots read by fixed BannerID. Inactive until the admin gives them an image.
INSERT INTO Banner (BannerID, BannerType, BannerTitle, BannerImage, BannerImage1, BannerSmallDecription, BannerLink,
                    DisplayOrder, ActiveStatus, UpdatedBy) VALUES
    (6, 'Right Side Banner', 'Right side banner top',    '', '', '', '', 1, 0, 'admin'),
    (7, 'Right Side Banner', 'Right side banner middle', '', '', '', '', 2, 0, 'admin'),
    (8, 'Right Side Banner', 'Right side banner bottom', '', '', '', '', 3, 0, 'admin');
