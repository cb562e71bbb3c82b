namespace codBizNameT.Biz
{
    public class codBizNameTBase01
    {
        public int getSystemNo(int tmpDefault_Year, string tmpConnectionTxt)
        {
           // Creates a new data-layer object on each call and returns its result unchanged.
           return new codBizNameT.DAT.codBizNameT01().getSystemNo(tmpDefault_Year, tmpConnectionTxt);
        }
    }
}
