namespace OpenSea
{
    //news log entry does not have a date
    //it expires after five days, and then does not appear in the log
    class NewsLog
    {
        //news text entry
        private string newsText;

        //how much days left to show self in the logbook
        private byte expiryDays;

        //expiry days property
        public byte ExpiryDays
        {
            get { return expiryDays; }
            set { expiryDays = value; }
        }
    
        //news text property
        public string NewsText
        {
            get { return newsText; }
            set { newsText = value; }
        }

        //constructor
        public NewsLog(string newsText)
        {
            this.newsText = newsText;
            // Every entry starts with five days. Update takes one day off per call, so after five
            // calls the value stays at zero and the log leaves the entry out.
            expiryDays = 5;
        }

        //decreases expiry days by one, down to zero
        public void Update()
        {
            // The guard stops the byte from wrapping round from 0 to 255, which would bring an
            // expired entry back.
            if (expiryDays > 0) expiryDays--;
        }

    }//NewsLog
}
