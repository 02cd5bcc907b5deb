namespace MC16
{
    /// <summary>
    /// Keeps the name of the client file that is open.
    /// </summary>
    public class PanelData
    {
        private string fFileName;

        public PanelData(string fname)
        {
            PanelName(fname);
        }

        public void PanelName(string fname)
        {
            fFileName = fname;
        }
    }
}
