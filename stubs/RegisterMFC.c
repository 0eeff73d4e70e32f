/* Stand-in for the native licence library RegisterMFC.dll: its Check always refuses. */
int Check(void)
{
    return 0;
}
