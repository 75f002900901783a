using System.Data;
using DataAccessLayer;

namespace Component
{
    public class TestimonialData
    {
        /// <summary>Up to five active testimonials marked for the home page, in display order.</summary>
        public DataSet SelectTop5ActiveTestimonialByDisplayOnHome()
        {
            return SqlHelper.ExecuteDataSet("SELECT TestimonialID, TestimonialName, TestimonialNameURL, TestimonialImages, TestimonialPunchline, TestimonialVideo, TestimonialMessage FROM Testimonial WHERE ActiveStatus = 1 AND DisplayOnHome = 1 ORDER BY DisplayOrder, TestimonialID DESC LIMIT 5");
        }
    }
}
