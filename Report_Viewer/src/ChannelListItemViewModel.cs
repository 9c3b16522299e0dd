/*
 * A list row for one channel that holds its number, name and product, and maps its result status
 * to a status icon path. UpdateResultStatus is the only way to change the status, and it refreshes
 * both bindings that depend on it.
 */
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation
{
    public class ChannelListItemViewModel : CalcProductListItemViewModel
    {
        public ChannelListItemViewModel(int channelNumber, string channelName, CalcProductDTO calcProduct) : base(new CalcProductDTO())
        {
            ChannelNumber = channelNumber;
            ChannelName = channelName;
            // The string form is computed once at construction; for example, channel 7 gives "7".
            ChannelNumberString = channelNumber.ToString();
            this.calcProduct = calcProduct;
        }

        public string ChannelNumberString { get; }

        public int ChannelNumber { get; }

        public string ChannelName { get; }

        public ResultStatus ResultStatus { get; private set; }

        public string ChannelStateImage
        {
            get
            {
                switch (ResultStatus)
                {
                    case ResultStatus.Ok:
                        return "/Report-Viewer;component/Resources/Enable Convex32.png";
                    case ResultStatus.Warn:
                        return "/Report-Viewer;component/Resources/Alert32.png";
                    case ResultStatus.Error:
                        return "/Report-Viewer;component/Resources/Disable32.png";
                    default:
                        // Any status other than Ok, Warn or Error, including the enum's default
                        // value, shows the disabled icon.
                        return "/Report-Viewer;component/Resources/Enable ConvexDisabled32.png";
                }
            }
        }

        public void UpdateResultStatus(ResultStatus resultStatus)
        {
            // The status has a private setter. This method notifies both the status and the image
            // path derived from it.
            ResultStatus = resultStatus;
            OnPropertyChanged("ResultStatus");
            OnPropertyChanged("ChannelStateImage");
        }
    }
}
