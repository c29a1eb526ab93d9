namespace DalsaTor
{
    /// <summary>
    /// FormTag of the views that name theirs (the other views return their number directly, 101 to
    /// 182); ForcePickupMessWorkerProcess compares these numbers with ExcludeForcePickupMessageViews.
    /// </summary>
    public enum EFormTag
    {
        FreightTools = 200,
        HandlingInstructions = 201,
        Camera = 202,
        PhotoPreview = 203,
        TransportOrderLoadingScanSelect = 204,
        MetricBarcodeLoading = 205,
        PanasonicBarcode = 206
    }
}
