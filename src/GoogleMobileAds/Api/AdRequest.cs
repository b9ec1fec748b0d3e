namespace GoogleMobileAds.Api
{
    /// <summary>
    /// What LoadAd asks the network for; made only through its Builder.
    /// </summary>
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
