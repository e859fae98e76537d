/*
 * Runs the plug-in's read, write, save and load jobs and its view model rules against the
 * in-memory communication manager. xUnit builds a new instance for each test, so each test starts
 * with its own device store and an empty errors list. Handlers made by CreateHandler share that
 * store and node, so a value written through one handler is read back by another, and ErrorMessage
 * texts collect in errors in the order they are raised.
 */
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureAloMin;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Xunit;

/// <summary>
/// Runs the jobs of the plug-in as a host joins it.
/// </summary>
public class FeatureAloMinTests
{
    #region private fields

    private readonly FeatureAloMin.FeatureAloMin plugin = new FeatureAloMin.FeatureAloMin();
    private readonly CommunicationManager commManager = new CommunicationManager();
    private readonly NetworkNode node = new NetworkNode("device");
    private readonly List<string> errors = new List<string>();

    #endregion private fields

    #region private methods

    /// <summary>
    /// Creates a view model holding value and a handler joined to the script and the node.
    /// </summary>
    private FeatureDataHandlerBase CreateHandler(int value = 0)
    {
        var viewModel = (AloMinViewModel)plugin.GetViewModel(1);
        viewModel.AloMinValue.Value = value;
        var handler = plugin.GetDataHandler(viewModel);
        handler.Script = plugin.GetScript("FeatureAloMinExtra", commManager);
        // Both accesses use the same node, so a write and a later read meet on the same (node
        // name, value name) key in the manager.
        handler.ReadNode = handler.WriteNode = node;
        handler.ErrorMessage += errors.Add;
        return handler;
    }

    /// <summary>
    /// Reads the device through a new handler.
    /// </summary>
    private FeatureDataHandlerBase Read()
    {
        var handler = CreateHandler();
        handler.ReadConfiguration();
        // ReadConfiguration only queues work; running the queue performs the read and raises
        // FeatureDataReceived, after which the tests expect TempModel to hold the device value.
        handler.Script.ExecuteQueuedActions();
        return handler;
    }

    private static int ValueOf(FeatureViewModel model) => ((AloMinViewModelData)model).AloMinValue.Value;

    #endregion private methods

    #region public methods

    [Fact]
    public void PluginCreatesItsParts()
    {
        Assert.NotNull(plugin.GetScript("FeatureAloMinExtra", commManager));
        Assert.Null(plugin.GetScript("Other", commManager));
        var viewModel = (AloMinViewModel)plugin.GetViewModel(3);
        var value = viewModel.AloMinValue;
        Assert.Equal(("AloMin", 3, 0, 0, 100), (viewModel.FeatureId, viewModel.FeatureVersion, value.Value, value.Min, value.Max));
        Assert.Equal(("%", "AloMin"), (value.Unit, value.ReadableName));
    }

    [Fact]
    public void ReadPutsTheDeviceValueIntoTheTempModel()
    {
        // An AsyncWrite sent straight to the manager stores 37 for the node without raising
        // MessageReceived.
        commManager.Send(new CommunicationMessage(node, "AloMinValue", ReadWriteStatus.AsyncWrite, 37));
        var handler = Read();
        Assert.Equal((37, 0), (ValueOf(handler.TempModel), ValueOf(handler.Model)));
    }

    [Fact]
    public void WriteStoresTheValueAndRefusesOneOutOfRange()
    {
        foreach (var value in new[] { 64, 101 })
        {
            var handler = CreateHandler(value);
            handler.WriteConfiguration();
            handler.Script.ExecuteQueuedActions();
        }
        // Only 101 exceeds Max 100, so exactly one error is expected, formatted from the
        // out-of-range text with the range [0-100].
        Assert.Contains("not within the range [0-100]", Assert.Single(errors));
        // A fresh read still finds 64, so the refused 101 never reached the device.
        Assert.Equal(64, ValueOf(Read().TempModel));
    }

    [Fact]
    public void SaveAndLoadGiveBackTheValue()
    {
        var data = ((IFileDataHandler)CreateHandler(42)).GetFeatureData(true);
        var loaded = ((IFileDataHandler)CreateHandler()).SetFeatureData(data, true, true);
        Assert.Equal((42, true), (ValueOf(loaded), loaded.IsValid));
        Assert.Empty(errors);
    }

    [Fact]
    public void SaveOfAnInvalidModelAndLoadOfMissingDataReportErrors()
    {
        // 150 is above Max, so saving is expected to yield no items and to report the invalid-data
        // error.
        Assert.Empty(((IFileDataHandler)CreateHandler(150)).GetFeatureData(true).ItemData);
        var data = new FeatureData("AloMin", null, 1);
        // The only item is named Other, so loading is expected to fail, return null and report the
        // loading error after the save error.
        data.ItemData.Add("Other", new FeatureItemData { ItemName = "Other", FeatureData = new DataTable("Other") });
        Assert.Null(((IFileDataHandler)CreateHandler()).SetFeatureData(data, true, true));
        Assert.Collection(errors, e => Assert.Contains("invalid", e), e => Assert.Contains("loading", e));
    }

    [Fact]
    public void ViewModelValidatesRaisesChangesCopiesAndCompares()
    {
        var viewModel = (AloMinViewModel)plugin.GetViewModel(1);
        var changes = 0;
        viewModel.ViewModelChanged += _ => changes++;
        // The change from 0 raises Changed, whose handler validates and raises ViewModelChanged;
        // 150 is above Max 100, so IsValid turns false.
        viewModel.AloMinValue.Value = 150;
        Assert.Equal((1, false), (changes, viewModel.IsValid));

        var source = (AloMinViewModel)plugin.GetViewModel(1);
        source.AloMinValue.Value = 20;
        // Copying the limits raises no event; only the Value change from 150 to 20 raises
        // ViewModelChanged, making 2, and the closing Validate sets IsValid to true.
        viewModel.Copy(source);
        Assert.Equal((2, 20, true), (changes, viewModel.AloMinValue.Value, viewModel.IsValid));

        Assert.True(viewModel.EqualsViewModelFromDevice((FeatureViewModel)source.Clone(), true, true));
        source.AloMinValue.Value = 21;
        Assert.False(viewModel.EqualsViewModelFromDevice(source, true, true));
    }

    #endregion public methods
}
