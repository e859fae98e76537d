/*
 * Joins the AloMin plug-in's view model, data handler and script to an in-memory communication
 * manager and one node named "device", then runs the arguments from left to right. Device reads
 * and writes take effect only when ExecuteQueuedActions drains the script's queue, so each of
 * those jobs calls it right after the handler. Save writes the handler's feature tables to an XML
 * file, and load rebuilds feature data from such a file. Unrecognised arguments are skipped.
 */
using System;
using System.Data;
using CommLayer;
using FeatureAloMin;
using FeatureGenerics.DataHandler;
using NetworkLayout;

/// <summary>
/// Does the host's part for the AloMin plug-in and carries out the jobs named in the arguments:
/// read, write N, save FILE, load FILE.
/// </summary>
internal static class Program
{
    #region public methods

    /// <summary>
    /// Joins the plug-in's parts as a host does, then runs the arguments in order.
    /// </summary>
    public static void Main(string[] args)
    {
        var plugin = new FeatureAloMin.FeatureAloMin();
        var commManager = new CommunicationManager();
        var node = new NetworkNode("device");
        var viewModel = (AloMinViewModel)plugin.GetViewModel(1);
        var handler = plugin.GetDataHandler(viewModel);
        var script = plugin.GetScript("FeatureAloMinExtra", commManager);
        plugin.InitializeViewModel(null, viewModel, node);
        // Setting Script subscribes the handler to the script's FeatureDataReceived, which is
        // raised after each queued read runs.
        handler.Script = script;
        handler.ReadNode = node;
        handler.WriteNode = node;
        handler.ErrorMessage += Console.WriteLine;
        var fileHandler = (IFileDataHandler)handler;

        for (var i = 0; i < args.Length; i++)
        {
            var dataSet = new DataSet();
            switch (args[i])
            {
                case "read":
                    handler.ReadConfiguration();
                    script.ExecuteQueuedActions();
                    // Read results land in TempModel rather than the view model, so Copy moves the
                    // value and limits over and revalidates before printing.
                    viewModel.Copy(handler.TempModel);
                    Console.WriteLine(viewModel.AloMinValue.Value);
                    break;
                case "write":
                    // ++i consumes the next argument as N, so "write 5 read" writes 5 and then
                    // reads it back; a non-number makes int.Parse throw.
                    viewModel.AloMinValue.Value = int.Parse(args[++i]);
                    handler.WriteConfiguration();
                    script.ExecuteQueuedActions();
                    break;
                case "save":
                    foreach (var item in fileHandler.GetFeatureData(true).ItemData.Values)
                        dataSet.Tables.Add(item.FeatureData);
                    // WriteSchema keeps each table's schema in the file so that ReadXml can
                    // rebuild its columns.
                    dataSet.WriteXml(args[++i], XmlWriteMode.WriteSchema);
                    break;
                case "load":
                    dataSet.ReadXml(args[++i]);
                    var data = new FeatureData(handler.FeatureId, viewModel.FeatureIdExtension, viewModel.FeatureVersion);
                    foreach (DataTable table in dataSet.Tables)
                        data.ItemData.Add(table.TableName, new FeatureItemData { ItemName = table.TableName, FeatureData = table });
                    var loaded = fileHandler.SetFeatureData(data, true, true);
                    // A null or invalid result leaves the view model as it was, so the previous
                    // value is printed.
                    if (loaded != null && loaded.IsValid)
                        viewModel.Copy(loaded);
                    Console.WriteLine(viewModel.AloMinValue.Value);
                    break;
            }
        }
    }

    #endregion public methods
}
