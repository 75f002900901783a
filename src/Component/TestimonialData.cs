using System.Data;
using DataAccessLayer;

namespace Component
{
    public class TestimonialData
    {
        /// <summary>Up to six active testimonials marked for the conferences page, by display order.</summary>
        public DataSet SelectTop6ActiveTestimonialByDisplayOnConferences()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT TestimonialID, TestimonialName, TestimonialNameURL, TestimonialImages, TestimonialPunchline, TestimonialVideo, TestimonialMessage
                FROM Testimonial WHERE ActiveStatus = 1 AND DisplayOnConferences = 1 ORDER BY DisplayOrder, TestimonialID LIMIT 6");
        }
    }
}
