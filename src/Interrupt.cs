/*
 * Named interrupt entry whose ToString always returns an empty string, so it displays blank.
 */
namespace LorreNo
{
    public class Interrupt
    {
        string _Name = string.Empty;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        
		  public override string ToString()
		  {
				return string.Empty;
		  }
    }
}
