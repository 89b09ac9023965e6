/*
 * Row of the detail report. Project, device, client and recipe appear as strings beside one
 * material title and its QtyHope and Qty. It has no Id.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationDetailReportDto
    {
        public string ProjectName { get; set; }
        public string DeviceNo { get; set; }
        public string ClientName { get; set; }
        public string Recipe { get; set; }

        public string MaterialTitle { get; set; }

        public double QtyHope { get; set; }
        public double Qty { get; set; }
    }
}
