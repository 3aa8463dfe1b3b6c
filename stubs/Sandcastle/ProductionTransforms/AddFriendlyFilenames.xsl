<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the documentation tools' file naming transform: each api gets a file element whose name is its id
     with the characters a file name can't hold replaced by '_'. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:param name="IncludeAllMembersTopic" select="'true'" />
  <xsl:param name="IncludeInheritedOverloadTopics" select="'true'" />
  <xsl:template match="@* | node()">
    <xsl:copy>
      <xsl:apply-templates select="@* | node()" />
    </xsl:copy>
  </xsl:template>
  <xsl:template match="/reflection/apis/api">
    <xsl:copy>
      <xsl:apply-templates select="@* | node()" />
      <file name="{translate(@id, ':.`#(),{}@[]*~ &lt;&gt;', '___________________')}" />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
