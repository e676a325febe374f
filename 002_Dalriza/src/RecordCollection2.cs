using System;

public class RecordCollection2
{
}
